using System.Collections;
using System.Collections.Generic;
using SOM.Core;
using UnityEngine;
using UnityEngine.UI;

namespace SOM.Game
{
    /// <summary>
    /// The SOM stage: the button manager of the running task's mode with its buttons, and the
    /// timeline that shows how far the playing clip set is.
    /// </summary>
    public class StageManager : MonoBehaviour
    {
        [SerializeField] private Transform buttonContainer;
        [SerializeField] private Slider timeline;

        public ButtonManager ButtonManager { get; private set; }

        /// <summary>
        /// Makes the button manager of the mode (MART: plain, SMET, Listening) unless it is there.
        /// </summary>
        public void CreateButtonManagerIfNotExist(SomTaskType mode)
        {
            System.Type type = mode == SomTaskType.SMET ? typeof(ButtonManagerSMET)
                : mode == SomTaskType.Listening ? typeof(ButtonManagerListening) : typeof(ButtonManager);
            if (ButtonManager != null && ButtonManager.GetType() == type)
            {
                return;
            }
            if (ButtonManager != null)
            {
                ButtonManager.ClearButtons();
                Destroy(ButtonManager);
            }
            ButtonManager = (ButtonManager)buttonContainer.gameObject.AddComponent(type);
        }

        public IEnumerator CreateButtonsRoutine(List<SomResponseButtonConfig> buttons, bool asSlots)
        {
            yield return ButtonManager.CreateButtons(buttons, buttonContainer, asSlots);
        }

        public void SetTimelineVisible(bool visible)
        {
            timeline.gameObject.SetActive(visible);
        }

        public void SetTimelineMaxTime(float maxTime)
        {
            timeline.maxValue = maxTime;
        }

        public void SetTimelineCurrentTime(float time)
        {
            timeline.value = time;
        }
    }
}

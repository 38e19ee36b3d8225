using System;
using System.Collections;
using System.Collections.Generic;
using SOM.Core;
using UnityEngine;
using UnityEngine.UI;

namespace SOM.Game
{
    /// <summary>
    /// The buttons on the SOM stage (instruments, or Listening's clip-set slots). Listeners hear a
    /// click with the button's index; a listener added twice hears it once.
    /// </summary>
    public class ButtonManager : MonoBehaviour
    {
        private readonly List<Button> buttons = new List<Button>();
        private Action<int> clicked;

        public IReadOnlyList<Button> Buttons => buttons;

        public void AddListener(Action<int> listener)
        {
            clicked -= listener;
            clicked += listener;
        }

        /// <summary>
        /// Replaces the buttons with one per config under the container, named by instrument key
        /// (slots: "slot1", "slot2"...) and captioned by label.
        /// </summary>
        public IEnumerator CreateButtons(List<SomResponseButtonConfig> configs, Transform container, bool asSlots)
        {
            ClearButtons();
            for (int i = 0; i < configs.Count; i++)
            {
                int index = i;
                var go = new GameObject(asSlots ? $"slot{i + 1}" : configs[i].instrumentConfigKey, typeof(Image), typeof(Button));
                go.transform.SetParent(container, false);
                var caption = new GameObject("Text", typeof(Text));
                caption.transform.SetParent(go.transform, false);
                caption.GetComponent<Text>().text = configs[i].label;
                Button button = go.GetComponent<Button>();
                button.onClick.AddListener(() => clicked?.Invoke(index));
                buttons.Add(button);
            }
            yield return null;
        }

        public void ClearButtons()
        {
            buttons.ForEach(x => Destroy(x.gameObject));
            buttons.Clear();
        }

        /// <summary>
        /// Lets the buttons be clicked or not.
        /// </summary>
        public void SetInteractable(bool interactable)
        {
            buttons.ForEach(x => x.interactable = interactable);
        }
    }
}

/*
 * Runs the intro screen for the task. Presenting activates the container and copies the two
 * configured strings into its text fields, and dismissing hides it. The start button raises
 * ViewEventHandler with this view. RemoveListeners detaches exactly the handler that AddListeners
 * attaches.
 */
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace PolyRules
{
    public class PolyRulesTaskIntroView : GeneralTaskView
    {
        /// <summary>
        /// The as-casts yield null when Elements or Config is another type, so the members below
        /// would then throw NullReferenceException.
        /// </summary>
        private PolyRulesTaskIntroViewElements _elements => Elements as PolyRulesTaskIntroViewElements;
        private PolyRulesTaskIntroViewConfig _config => Config as PolyRulesTaskIntroViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);

            _elements.text1.text = _config.text1;
            _elements.text2.text = _config.text2;
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        protected override void AddListeners()
        {
            _elements.startButton.onClick.AddListener(OnStartClick);
        }

        protected override void RemoveListeners()
        {
            _elements.startButton.onClick.RemoveListener(OnStartClick);
        }

        private void OnStartClick()
        {
            ViewEventHandler?.Invoke(this);
        }
    }

    public class PolyRulesTaskIntroViewConfig : ITaskViewConfig
    {
        public string text1;
        public string text2;
    }

    public class PolyRulesTaskIntroViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;

        public TMP_Text text1, text2;

        public Button startButton;

        private void Awake()
        {
            // Hides the container at load so the intro stays invisible until DoPresent activates
            // it.
            container.gameObject.SetActive(false);
        }
    }
}

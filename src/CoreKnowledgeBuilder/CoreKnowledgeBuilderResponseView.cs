/*
 * Runs the four answer buttons of a quiz trial. Present fills their texts and turns them on; a
 * tap, a timeout or a dismiss turns them off. Each tap records the epoch time before passing the
 * button's index to the base response view.
 */
using BGC.Utility;
using TaskPattern;
using UnityEngine.UI;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// The four answer buttons (A to D, answering 0 to 3) with the question's choices. ResponseTime
    /// is the epoch milliseconds of the tap; a timeout turns the buttons off.
    /// </summary>
    public class CoreKnowledgeBuilderResponseView : GeneralTaskResponseView
    {
        private ICoreKnowledgeBuilderViewElements _elements => Elements as ICoreKnowledgeBuilderViewElements;
        private CoreKnowledgeBuilderResponseViewConfig _config => Config as CoreKnowledgeBuilderResponseViewConfig;

        public double ResponseTime { get; private set; }

        /// <summary>
        /// A new array is built on every access. Its order sets the answer index, A to D giving 0
        /// to 3.
        /// </summary>
        private Button[] Buttons => new[] { _elements.responseAButton, _elements.responseBButton, _elements.responseCButton, _elements.responseDButton };

        protected override bool DoPresent()
        {
            CoreKnowledgeBuilderItemConfig item = _config.itemConfig;
            _elements.responseAText.SetText(item.responseA);
            _elements.responseBText.SetText(item.responseB);
            _elements.responseCText.SetText(item.responseC);
            _elements.responseDText.SetText(item.responseD);
            EnableButtons(true);
            return false;
        }

        protected override bool DoDismiss()
        {
            EnableButtons(false);
            return false;
        }

        protected override void AddListeners()
        {
            // Clearing first keeps repeated calls from stacking duplicate click handlers.
            RemoveListeners();
            Button[] buttons = Buttons;
            for (int i = 0; i < buttons.Length; i++)
            {
                // Copied because the lambda would otherwise capture the shared loop variable and
                // report 4 for every button.
                int index = i;
                buttons[i].onClick.AddListener(() => TappedButton(index));
            }
        }

        protected override void RemoveListeners()
        {
            foreach (Button button in Buttons)
            {
                button.onClick.RemoveAllListeners();
            }
        }

        protected override void TappedButton(int index)
        {
            // The time is taken before anything else, and the buttons are turned off so a second
            // tap cannot answer again.
            ResponseTime = Epoch.Time;
            EnableButtons(false);
            base.TappedButton(index);
        }

        public void HandleTimeout()
        {
            EnableButtons(false);
        }

        private void EnableButtons(bool enable)
        {
            foreach (Button button in Buttons)
            {
                button.interactable = enable;
            }
        }
    }
}

/*
 * Drives the two answer buttons. They start disabled, become enabled when the sequence shows
 * "resp", and are disabled again when it hides "resp". A tap disables both buttons and sends 0 for
 * A or 1 for B through the handle the sequence last supplied.
 */
using CoreSequence;
using TaskPattern;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// The two answer buttons, which take a tap while the trial asks for an answer ("resp"): A is 0,
    /// B is 1.
    /// </summary>
    public class EFMatRuleSwitchResponseView : GeneralTaskResponseView
    {
        private ISequenceResponseHandle<int> _responseHandle;

        private EFMatRuleSwitchResponseViewElements _elements => Elements as EFMatRuleSwitchResponseViewElements;

        protected override bool DoPresent()
        {
            SetInteractable(false);
            return false;
        }

        protected override void AddListeners()
        {
            // Clearing first stops a repeated call from stacking a second listener, which would
            // respond twice for one tap.
            RemoveListeners();
            _elements.responseA.button.onClick.AddListener(() => TappedButton(0));
            _elements.responseB.button.onClick.AddListener(() => TappedButton(1));
        }

        protected override void RemoveListeners()
        {
            _elements.responseA.button.onClick.RemoveAllListeners();
            _elements.responseB.button.onClick.RemoveAllListeners();
        }

        public override void ShowElement(string key, object content = null)
        {
            if (key == "resp")
            {
                SetInteractable(true);
            }
        }

        public override void HideElement(string key)
        {
            if (key == "resp")
            {
                SetInteractable(false);
            }
        }

        public override void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
        {
            // A handle whose type is not int becomes null here, and later taps then send nothing.
            _responseHandle = responseHandle as ISequenceResponseHandle<int>;
        }

        protected override void TappedButton(int index)
        {
            // Disabling both buttons before responding keeps a quick second tap from answering
            // again.
            SetInteractable(false);
            _responseHandle?.Respond(index);
        }

        private void SetInteractable(bool interactable)
        {
            _elements.responseA.button.interactable = interactable;
            _elements.responseB.button.interactable = interactable;
        }
    }
}

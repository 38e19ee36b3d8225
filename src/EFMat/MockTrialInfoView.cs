using System;
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// The info view a mock-trial tutorial opens with: shows its message until its button is
    /// tapped, which runs the done action.
    /// </summary>
    public class MockTrialInfoView : GeneralTaskView
    {
        private Action _doneAction;

        private MockTrialInfoViewElements _elements => Elements as MockTrialInfoViewElements;

        public void SetDoneAction(Action doneAction)
        {
            _doneAction = doneAction;
        }

        protected override bool DoPresent()
        {
            _elements.gameObject.SetActive(true);
            _elements.label.text = (Config as MockTrialInfoViewConfig)?.message ?? "";
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.gameObject.SetActive(false);
            return false;
        }

        protected override void AddListeners()
        {
            _elements.doneButton.onClick.AddListener(() => _doneAction?.Invoke());
        }

        protected override void RemoveListeners()
        {
            _elements.doneButton.onClick.RemoveAllListeners();
        }
    }
}

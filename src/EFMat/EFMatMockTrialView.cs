using System;
using TaskPattern;
using UnityEngine.UI;

namespace EFMat
{
    /// <summary>
    /// A still trial screen a tutorial animates: presented with its default trial
    /// (ShowDefaultTrial); its continue button reports through ContinueTapped.
    /// </summary>
    public class EFMatMockTrialView : GeneralTaskView
    {
        public Action ContinueTapped { get; set; }

        public Button ContinueButton => (Elements as EFMatMockTrialViewElements)?.continueButton;

        protected override bool DoPresent()
        {
            (Elements as EFMatMockTrialViewElements)?.container.gameObject.SetActive(true);
            return false;
        }

        protected override bool DoDismiss()
        {
            (Elements as EFMatMockTrialViewElements)?.container.gameObject.SetActive(false);
            return false;
        }

        protected override void RemoveListeners()
        {
            ContinueButton?.onClick.RemoveAllListeners();
        }

        public virtual void ShowDefaultTrial()
        {
        }

        protected void TappedContinue()
        {
            ContinueTapped?.Invoke();
        }
    }
}

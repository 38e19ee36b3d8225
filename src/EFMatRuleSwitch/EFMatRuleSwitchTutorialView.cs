using EFMat;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// The animated (old-style) rule-switch tutorial: plays the keyframe script of its elements.
    /// </summary>
    public class EFMatRuleSwitchTutorialView : EFMatTutorialView
    {
        protected override bool DoPresent()
        {
            (Elements as EFMatTutorialViewElements)?.container.gameObject.SetActive(true);
            return false;
        }

        protected override bool DoDismiss()
        {
            (Elements as EFMatTutorialViewElements)?.container.gameObject.SetActive(false);
            return false;
        }
    }
}

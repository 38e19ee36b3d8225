using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// A task's tutorial screen: shows its container while presented.
    /// </summary>
    public class EFMatTaskTutorialView : GeneralTaskView
    {
        protected override bool DoPresent()
        {
            (Elements as EFMatTaskTutorialViewElements)?.container.gameObject.SetActive(true);
            return false;
        }

        protected override bool DoDismiss()
        {
            (Elements as EFMatTaskTutorialViewElements)?.container.gameObject.SetActive(false);
            return false;
        }
    }
}

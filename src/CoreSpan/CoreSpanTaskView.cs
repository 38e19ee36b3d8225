using TaskPattern;

namespace CoreSpan
{
    /// <summary>
    /// The task screen, shown while the task runs; GetElements gives its remedial splash.
    /// </summary>
    public class CoreSpanTaskView : GeneralTaskView
    {
        public CoreSpanTaskViewElements GetElements => Elements as CoreSpanTaskViewElements;

        protected override bool DoPresent()
        {
            GetElements.container.gameObject.SetActive(true);
            GetElements.remedialSplashViewElements.container.gameObject.SetActive(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            GetElements.container.gameObject.SetActive(false);
            return false;
        }
    }
}

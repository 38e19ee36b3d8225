using TaskPattern;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// The task screen: shows its container while the task runs; GetElements gives the task's
    /// remedial splash and round screens. (The quiz's view element types are in
    /// CoreKnowledgeBuilderPreTrialFeedbackView.cs.)
    /// </summary>
    public class CoreKnowledgeBuilderTaskView : GeneralTaskView
    {
        public CoreKnowledgeBuilderTaskViewElements GetElements => Elements as CoreKnowledgeBuilderTaskViewElements;

        protected override bool DoPresent()
        {
            GetElements.container.gameObject.SetActive(true);
            GetElements.remedialSplashViewElements.container.gameObject.SetActive(false);
            GetElements.preTrialFeedbackViewElements.container.gameObject.SetActive(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            GetElements.container.gameObject.SetActive(false);
            return false;
        }
    }
}

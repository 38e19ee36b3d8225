using TaskPattern;

namespace ADHD.Progression.UI
{
    /// <summary>
    /// The feedback of one stage: the game, its labels and values as shown, the task's output, the
    /// picture variant of the items collected, and whether the stage failed and is repeated.
    /// </summary>
    public class ProgressionFeedbackData
    {
        public ProgressionFeedbackDataGame game;
        public string sectionLabel;
        public string itemsLabel;
        public string scoreLabel;
        public string itemsValueText;
        public string scoreValueText;
        public ITaskOutput taskOutput;
        public int collectedItemVariant;
        public bool taskFailed;
        public bool repeatingTask;
    }
}

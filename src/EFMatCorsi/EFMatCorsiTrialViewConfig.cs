using TaskPattern;

namespace EFMatCorsi
{
    /// <summary>
    /// What the Corsi views need for a trial: its sequence, whether a block may be tapped twice,
    /// and whether the trial gets feedback.
    /// </summary>
    public class EFMatCorsiTrialViewConfig : ITaskViewConfig
    {
        public EFMatCorsiDatasetItem item;
        public bool canSelectDuplicate;
        public bool showFeedback;
    }
}

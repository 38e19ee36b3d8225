using System.Collections.Generic;
using TaskPattern;

namespace ADHD.Progression.UI
{
    /// <summary>
    /// One game's feedback over the session: its outputs so far, the runs its steps expect, and
    /// the labels and values the session screen shows.
    /// </summary>
    public class ProgressionFeedbackCumulativeData
    {
        public ProgressionFeedbackDataGame game;
        public string scoreLabel;
        public string itemsLabel;
        public string scoreValueText;
        public string itemsValueText;
        public int totalNumExpectedRuns;
        public List<ITaskOutput> taskOutputs;
        public int collectedItemVariant;
    }
}

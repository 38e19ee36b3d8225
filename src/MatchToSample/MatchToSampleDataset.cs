using System.Collections.Generic;
using System.Linq;
using Algorithm.ItemSelector;
using NewMuri;

namespace MatchToSample
{
    /// <summary>
    /// One phase's trials. Without a level they come in order, or as the item selector draws them,
    /// for one pass; NextTrialAtLevel draws the selector's next item among the trials of a level
    /// (the difficulty algorithm's), wrapping around them, and null for a level with no trials.
    /// </summary>
    public class MatchToSampleDataset : MuriDataset
    {
        private readonly List<MatchToSampleDatasetItem> trials;
        private readonly IItemSelector itemSelector;
        private int drawsAtLevel;

        public MatchToSampleTrialEvaluator Evaluator { get; } = new MatchToSampleTrialEvaluator();

        public MatchToSampleDataset(List<MatchToSampleDatasetItem> trials, IItemSelector itemSelector = null)
        {
            this.trials = trials ?? new List<MatchToSampleDatasetItem>();
            this.itemSelector = itemSelector;
            SetAlgorithm(itemSelector);
            Init();
        }

        public MatchToSampleDatasetItem NextTrialAtLevel(int level)
        {
            List<MatchToSampleDatasetItem> atLevel = trials.Where(t => t.level == level).ToList();
            if (atLevel.Count == 0)
            {
                return null;
            }
            int index = itemSelector != null ? itemSelector.GetNextItem() : drawsAtLevel++;
            return atLevel[index % atLevel.Count];
        }

        protected override IMuriDatasetItem NextTrialWithIndex(int index)
        {
            return index >= 0 && index < trials.Count ? trials[index] : null;
        }
    }
}

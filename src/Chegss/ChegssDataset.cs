using System.Collections.Generic;
using Algorithm.ItemSelector;
using NewMuri;

namespace Chegss
{
    /// <summary>
    /// One phase's Chegss trials, handed out in order or as the item selector draws them, with the
    /// evaluator that scores them.
    /// </summary>
    public class ChegssDataset : MuriDataset
    {
        private readonly List<ChegssDatasetItem> trials;

        public ChegssTrialEvaluator Evaluator { get; } = new ChegssTrialEvaluator();

        public ChegssDataset(List<ChegssDatasetItem> trials, IItemSelector itemSelector = null)
        {
            this.trials = trials ?? new List<ChegssDatasetItem>();
            SetAlgorithm(itemSelector);
            Init();
        }

        protected override IMuriDatasetItem NextTrialWithIndex(int index)
        {
            return index >= 0 && index < trials.Count ? trials[index] : null;
        }
    }
}

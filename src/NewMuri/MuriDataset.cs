using Algorithm.AlgorithmTimeConstraints;
using Algorithm.ItemSelector;

namespace NewMuri
{
    /// <summary>
    /// Base of the datasets that hand out their trials one at a time. NextTrial takes trials in
    /// order, or, with an item selector and no fixed trial list, the selector's next item; it stops
    /// after the trial count when that constraint is on, else after one natural cycle of the
    /// selector, and wherever NextTrialWithIndex has no trial. Subclasses hold the trials and set
    /// _isUsingFixedTrials when a fixed list was given; Init resets the draw before the first trial.
    /// </summary>
    public class MuriDataset
    {
        protected bool _isUsingFixedTrials;

        private IItemSelector _itemSelector;
        private IAlgorithimTimeConstraints _timeConstraints;
        private bool _useTrialCount;
        private int _trialCount;
        private int _drawCount;

        public void SetAlgorithm(IItemSelector itemSelector)
        {
            _itemSelector = itemSelector;
        }

        /// <summary>
        /// Kept with the dataset for the task; drawing trials does not apply it.
        /// </summary>
        public void SetTimeConstraints(IAlgorithimTimeConstraints timeConstraints)
        {
            _timeConstraints = timeConstraints;
        }

        public void SetTrialCountConstraints(bool useTrialCount, int trialCount)
        {
            _useTrialCount = useTrialCount;
            _trialCount = trialCount;
        }

        public void Init()
        {
            _drawCount = 0;
            if (UsesSelector)
            {
                _itemSelector.Initialize();
            }
        }

        /// <summary>
        /// The next trial, or null when there are no more.
        /// </summary>
        public IMuriDatasetItem NextTrial()
        {
            if (_useTrialCount && _drawCount >= _trialCount)
            {
                return null;
            }
            if (!_useTrialCount && UsesSelector && _drawCount >= _itemSelector.NaturalCount)
            {
                return null;
            }

            int index = UsesSelector ? _itemSelector.GetNextItem() : _drawCount;
            _drawCount++;
            return NextTrialWithIndex(index);
        }

        /// <summary>
        /// The trial at <paramref name="index"/>, or null outside the trials.
        /// </summary>
        protected virtual IMuriDatasetItem NextTrialWithIndex(int index)
        {
            return null;
        }

        private bool UsesSelector => _itemSelector != null && !_isUsingFixedTrials;
    }
}

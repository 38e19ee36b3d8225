using System.Collections.Generic;
using Algorithm.AdaptiveDifficultyAlgorithm;

namespace TaskCore
{
    /// <summary>
    /// A dataset whose trials are either a fixed list (_customTrials, queued by the subclass and
    /// run in order) or made one at a time by GenerateNextTrial at the difficulty algorithm's
    /// current level, until it returns null. Outcomes of generated trials move the algorithm.
    /// </summary>
    public abstract class DifficultyAlgorithmControlledDataset<T> where T : class
    {
        protected Queue<T> _customTrials;

        protected DifficultyAlgorithmControlledDataset(IAdaptiveDifficultyAlgorithm algorithm, IDifficultyAlgorithmAdditionalTermination additionalTermination)
        {
            Algorithm = new DifficultyAlgorithmControl(algorithm, additionalTermination);
        }

        public DifficultyAlgorithmControl Algorithm { get; }

        /// <summary>
        /// The next trial, or null when there is none.
        /// </summary>
        public T NextTrial()
        {
            if (_customTrials != null)
            {
                return _customTrials.Count > 0 ? _customTrials.Dequeue() : null;
            }
            return GenerateNextTrial(Algorithm.Difficulty);
        }

        /// <summary>
        /// Records a trial's outcome; fixed trials do not move the algorithm.
        /// </summary>
        public void SubmitTrialResult(bool correct)
        {
            if (_customTrials == null)
            {
                Algorithm.SubmitTrialResult(correct);
            }
        }

        protected abstract T GenerateNextTrial(int difficultyLevel);
    }
}

using Algorithm.AdaptiveDifficultyAlgorithm;

namespace TaskCore
{
    /// <summary>
    /// The difficulty algorithm of a dataset as the dataset drives it: Initialize starts it, each
    /// trial's outcome is submitted, and IsDone turns true once the algorithm wants no further
    /// trial or the additional termination ends the run.
    /// </summary>
    public class DifficultyAlgorithmControl
    {
        private readonly IAdaptiveDifficultyAlgorithm _algorithm;
        private readonly IDifficultyAlgorithmAdditionalTermination _additionalTermination;
        private int _trialsRun;

        public DifficultyAlgorithmControl(IAdaptiveDifficultyAlgorithm algorithm, IDifficultyAlgorithmAdditionalTermination additionalTermination)
        {
            _algorithm = algorithm;
            _additionalTermination = additionalTermination;
            _algorithm?.Initialize();
        }

        public bool IsDone { get; private set; }

        public int Difficulty => _algorithm?.Difficulty ?? 0;

        public void SubmitTrialResult(bool correct)
        {
            _trialsRun++;
            bool goOn = _algorithm != null && _algorithm.SubmitTrialResult(correct);
            IsDone = !goOn || (_additionalTermination?.ShouldTerminate(_trialsRun) ?? false);
        }
    }
}

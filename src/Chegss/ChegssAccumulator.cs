using EFMat;
using TaskPattern;

namespace Chegss
{
    /// <summary>
    /// Counts a phase's trials (a timed-out trial only as no response) and the highest difficulty
    /// the algorithm reached.
    /// </summary>
    public class ChegssAccumulator : EFMatAccumulator
    {
        private ChegssTaskConfig _taskConfig;
        private ChegssAccumulatorOutput _output => AccumulatorOutput as ChegssAccumulatorOutput;

        public void SetTaskConfig(ChegssTaskConfig taskConfig)
        {
            _taskConfig = taskConfig;
        }

        /// <summary>
        /// ChegssTask hands over the trial's configurator; the counts need nothing from it.
        /// </summary>
        public void SetConfigurator(ChegssItemConfigurator itemConfigurator)
        {
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (ChegssTaskTrialResult)taskTrialResult;
            _output.totalTrials++;
            if (result.timedOut)
            {
                _output.totalNoResponse++;
            }
            else if (result.isCorrect)
            {
                _output.totalCorrect++;
            }
            else
            {
                _output.totalIncorrect++;
            }
            if (_taskConfig.useDifficultyAlgorithm && _taskConfig.difficultyAlgorithm.Difficulty > _output.maxDifficulty)
            {
                _output.maxDifficulty = _taskConfig.difficultyAlgorithm.Difficulty;
            }
        }

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new ChegssAccumulatorOutput();
        }
    }
}

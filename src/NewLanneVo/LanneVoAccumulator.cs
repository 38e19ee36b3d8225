using EFMat;
using TaskPattern;

namespace NewLanneVo
{
    /// <summary>
    /// Counts the outcomes of a block's trials into a LanneVoAccumulatorOutput.
    /// </summary>
    public class LanneVoAccumulator : EFMatAccumulator
    {
        private LanneVoTaskConfig _taskConfig;

        private LanneVoAccumulatorOutput _output => AccumulatorOutput as LanneVoAccumulatorOutput;

        /// <summary>
        /// Set by the task before every result.
        /// </summary>
        public void SetTaskConfig(LanneVoTaskConfig taskConfig)
        {
            _taskConfig = taskConfig;
        }

        /// <summary>
        /// A timeout counts once, as no response.
        /// </summary>
        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = taskTrialResult as LanneVoTaskTrialResult;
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
        }

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new LanneVoAccumulatorOutput();
        }
    }
}

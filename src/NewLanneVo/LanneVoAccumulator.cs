using EFMat;

namespace NewLanneVo
{
    /// <summary>
    /// Counts the outcomes of a block's trials into a LanneVoAccumulatorOutput.
    /// </summary>
    public class LanneVoAccumulator : EFMatOutcomeAccumulator
    {
        private LanneVoTaskConfig _taskConfig;

        /// <summary>
        /// Set by the task before every result.
        /// </summary>
        public void SetTaskConfig(LanneVoTaskConfig taskConfig)
        {
            _taskConfig = taskConfig;
        }

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new LanneVoAccumulatorOutput();
        }
    }
}

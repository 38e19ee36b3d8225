/*
 * Tallies each trial into exactly one of three buckets, so totalTrials always equals correct plus
 * incorrect plus no response. The base accumulator builds the output object through
 * CreateOutputObject, and results then arrive one trial at a time through DoAddResults.
 */
using EFMat;
using TaskPattern;
using NewVelveTor;

namespace VelveTor
{
    /// <summary>
    /// Counts a phase's trials: a timed-out trial counts only as no response, every other one as
    /// correct or incorrect.
    /// </summary>
    public class VelveTorAccumulator : EFMatAccumulator
    {
        private VelveTorTaskConfig _taskConfig;

        /// <summary>
        /// This cast only works because CreateOutputObject supplies the VelveTor output type.
        /// </summary>
        private VelveTorAccumulatorOutput _output => AccumulatorOutput as VelveTorAccumulatorOutput;

        public void SetTaskConfig(VelveTorTaskConfig taskConfig)
        {
            _taskConfig = taskConfig;
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = (VelveTorTaskTrialResult)taskTrialResult;
            _output.totalTrials++;
            // Timeout is checked first, so a timed-out trial never counts as correct, whatever
            // isCorrect holds.
            if (result.timeOut)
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
            return new VelveTorAccumulatorOutput();
        }
    }
}

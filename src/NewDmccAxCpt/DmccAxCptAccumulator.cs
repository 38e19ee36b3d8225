using EFMat;
using TaskPattern;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Counts the probe and the cue answers of every trial. A timed-out answer counts only as no
    /// response, so correct + incorrect + no response equals the trial count, for each of the two.
    /// </summary>
    public class DmccAxCptAccumulator : EFMatAccumulator
    {
        private DmccAxCptTaskConfig _taskConfig;

        private DmccAxCptAccumulatorOutput _output => AccumulatorOutput as DmccAxCptAccumulatorOutput;

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = taskTrialResult as DmccAxCptTaskTrialResult;
            _output.totalTrials++;
            Count(result.timedOut, result.isCorrect, ref _output.totalCorrect, ref _output.totalIncorrect, ref _output.totalNoResponse);
            Count(result.cueTimedOut, result.cueIsCorrect, ref _output.totalCueCorrect, ref _output.totalCueIncorrect, ref _output.totalCueNoResponse);
        }

        private static void Count(bool timedOut, bool isCorrect, ref int correct, ref int incorrect, ref int noResponse)
        {
            if (timedOut)
            {
                noResponse++;
            }
            else if (isCorrect)
            {
                correct++;
            }
            else
            {
                incorrect++;
            }
        }

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new DmccAxCptAccumulatorOutput();
        }

        public void SetTaskConfig(DmccAxCptTaskConfig taskConfig)
        {
            _taskConfig = taskConfig;
        }
    }
}

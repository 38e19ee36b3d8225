using EFMat;
using TaskPattern;
using UnityEngine;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    /// <summary>
    /// Counts correct, incorrect and missed trials for the summary log.
    /// </summary>
    public class DmccCuedTaskSwitchingAccumulator : EFMatAccumulator
    {
        private DmccCuedTaskSwitchingTaskConfig _taskConfig;
        private double totalAbsoluteError;
        private double totalAverageDifference;

        private DmccCuedTaskSwitchingAccumulatorOutput _output
        {
            get { return AccumulatorOutput as DmccCuedTaskSwitchingAccumulatorOutput; }
        }

        #region Evaluation and Accumulation

        // Gets called at the end of each trial. Evaluates the trial behavioral specifics and its contribution to the
        // ongoing total accumulation. Any derived class that chooses to do additional or custom evaluation should call
        // this base method to process the standard trial outputs.
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // The output object is created on the first result, so an accumulator with no trials
            // has a null output.
            if (this.AccumulatorOutput == null)
            {
                this.AccumulatorOutput = this.CreateOutputObject();
            }

            this.DoAddResults(taskTrialResult, trialOutput);
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult,
            ITaskTrialOutput trialOutput)
        {
            DmccCuedTaskSwitchingTaskTrialResult result = taskTrialResult as DmccCuedTaskSwitchingTaskTrialResult;
            
            _output.totalTrials += 1;
            // A timed-out trial counts only as no response, never as correct or incorrect. Each
            // trial therefore adds to exactly one of the three counts, and those counts sum to
            // totalTrials.
            _output.totalCorrect = result.timedOut ? _output.totalCorrect : result.isCorrect ? _output.totalCorrect + 1 : _output.totalCorrect;
            _output.totalIncorrect = result.timedOut ? _output.totalIncorrect : !result.isCorrect ? _output.totalIncorrect + 1 : _output.totalIncorrect;
            _output.totalNoResponse = result.timedOut ? _output.totalNoResponse + 1 : _output.totalNoResponse;
        }

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new DmccCuedTaskSwitchingAccumulatorOutput();
        }

        public override ITaskAccumulatorOutput Output()
        {
            return _output;
        }
        #endregion


        public void SetTaskConfig(DmccCuedTaskSwitchingTaskConfig taskConfig)
        {
            _taskConfig = taskConfig;
        }
    }
}

using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// Sums up a task's trial results into one output object: the first AddResults creates the
    /// output (CreateOutputObject), and every call then hands the result to DoAddResults. Output
    /// returns that object, or null while no trial has been added.
    /// </summary>
    public class EFMatAccumulator : GeneralTaskAccumulator
    {
        protected EFMatAccumulatorOutput AccumulatorOutput { get; set; }

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (AccumulatorOutput == null)
            {
                AccumulatorOutput = CreateOutputObject();
            }

            DoAddResults(taskTrialResult, trialOutput);
        }

        /// <summary>
        /// Adds one trial to AccumulatorOutput; the base counts nothing.
        /// </summary>
        protected virtual void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
        }

        protected virtual EFMatAccumulatorOutput CreateOutputObject()
        {
            return new EFMatAccumulatorOutput();
        }

        public override ITaskAccumulatorOutput Output()
        {
            return AccumulatorOutput;
        }
    }
}

using System.Collections.Generic;

namespace TaskPattern
{
    /// <summary>
    /// Base accumulator: keeps the trial outputs handed to it; subclasses sum up the results into
    /// their own output.
    /// </summary>
    public class GeneralTaskAccumulator : ITaskAccumulator
    {
        protected readonly List<ITaskTrialOutput> trialOutputs = new List<ITaskTrialOutput>();

        public virtual void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
        }

        public virtual void AddTrialOutput(ITaskTrialOutput trialOutput)
        {
            trialOutputs.Add(trialOutput);
        }

        /// <summary>
        /// The summary so far; null in the base, which sums nothing.
        /// </summary>
        public virtual ITaskAccumulatorOutput Output()
        {
            return null;
        }
    }
}

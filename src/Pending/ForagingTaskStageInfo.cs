// Pending: temporary until the Foraging task's issue writes ForagingTask.ForagingTaskStageInfo (ForagingTaskBootstrapper.cs); delete then.
using System;
using BGC.Parameters.Algorithms;
using Stimuli;

namespace ForagingTask
{
    /// <summary>
    /// Placeholder of the Foraging task's stage info, with the members the assessment editor and the
    /// stimulus preview call.
    /// </summary>
    public abstract class ForagingTaskStageInfo : GeneralBatteryStageInfo
    {
        public IBinaryOutcomeAlgorithm Algorithm => throw new NotSupportedException("ForagingTaskStageInfo waits for its task's issue");
        public StimulusCollection Response1 => throw new NotSupportedException("ForagingTaskStageInfo waits for its task's issue");
        public StimulusCollection Response2 => throw new NotSupportedException("ForagingTaskStageInfo waits for its task's issue");
        public StimulusCollection Noise => throw new NotSupportedException("ForagingTaskStageInfo waits for its task's issue");
    }
}

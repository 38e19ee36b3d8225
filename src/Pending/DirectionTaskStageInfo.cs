// Pending: temporary until the Direction task's issue writes DirectionTask.DirectionTaskStageInfo (DirectionTaskBootstrapper.cs); delete then.
using System;
using BGC.Parameters.Algorithms;
using Stimuli;

namespace DirectionTask
{
    /// <summary>
    /// Placeholder of the Direction task's stage info, with the member the stimulus preview calls.
    /// </summary>
    public abstract class DirectionTaskStageInfo : GeneralBatteryStageInfo
    {
        public IBinaryOutcomeAlgorithm Algorithm => throw new NotSupportedException("DirectionTaskStageInfo waits for its task's issue");
    }
}

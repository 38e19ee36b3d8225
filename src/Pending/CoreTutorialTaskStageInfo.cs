// Pending: temporary until Stimuli/CoreTutorialTaskStageInfo.cs compiles; delete then.
using System;

namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Stimuli/CoreTutorialTaskStageInfo.cs.
    /// </summary>
    public abstract class CoreTutorialTaskStageInfo : GeneralBatteryStageInfo
    {
        public bool ShouldApplyConfiguration => throw new NotSupportedException("CoreTutorialTaskStageInfo waits for its task's issue");
        public IBatteryStageConfiguration BatteryStageConfiguration => throw new NotSupportedException("CoreTutorialTaskStageInfo waits for its task's issue");
        public bool LoadInParallel { get => throw new NotSupportedException("CoreTutorialTaskStageInfo waits for its task's issue"); set => throw new NotSupportedException("CoreTutorialTaskStageInfo waits for its task's issue"); }
        public bool UseMenuTransition => throw new NotSupportedException("CoreTutorialTaskStageInfo waits for its task's issue");
    }
}

using System;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Stops the eye tracker's log. The eye-tracking integration is not in this fragment.
    /// </summary>
    [PropertyChoiceTitle("Eye Tracking Stop", "EyeTrackingStop")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Eye Tracking Stop")]
    public class EyeTrackingStopStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Eye Tracking Stop";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        public void Execute()
        {
            throw new NotSupportedException(nameof(EyeTrackingStopStageInfo));
        }
    }
}

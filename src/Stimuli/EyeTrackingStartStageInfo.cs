using System;
using System.Threading.Tasks;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Starts the eye tracker's log for the stages that follow. The eye-tracking integration is not in this fragment.
    /// </summary>
    [PropertyChoiceTitle("Eye Tracking Start", "EyeTrackingStart")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Eye Tracking Start")]
    public class EyeTrackingStartStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Eye Tracking Start";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        public Task Execute()
        {
            throw new NotSupportedException(nameof(EyeTrackingStartStageInfo));
        }
    }
}

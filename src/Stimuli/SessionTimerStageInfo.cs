using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Hands its settings to the session timer manager and moves straight on.
    /// </summary>
    [PropertyChoiceTitle("Session Timer", "SessionTimer")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Session Timer")]
    public class SessionTimerStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Session Timer";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

namespace Stimuli
{
    /// <summary>
    /// Stage of the Ambient Noise Monitoring Followup screen, whose AmbientNoiseMonitorPanelUI is
    /// not in the build; it carries only its label.
    /// </summary>
    public class AmbientNoiseFollowupStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Ambient Noise Monitoring Followup";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

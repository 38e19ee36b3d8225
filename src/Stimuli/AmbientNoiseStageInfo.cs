namespace Stimuli
{
    /// <summary>
    /// Stage of the Ambient Noise Monitoring screen, whose AmbientNoiseMonitorPanelUI is not in the
    /// build; it carries only its label.
    /// </summary>
    public class AmbientNoiseStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Ambient Noise Monitoring";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

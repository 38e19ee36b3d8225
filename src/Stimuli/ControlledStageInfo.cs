namespace Stimuli
{
    /// <summary>
    /// Stage of the Controlled Assessment screen, whose ControlledSettingsUI is not in the build;
    /// it carries only its label.
    /// </summary>
    public class ControlledStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Controlled Assessment";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

namespace Stimuli
{
    /// <summary>
    /// Stage of the UFO screen, which is not in the build; it carries only its label.
    /// </summary>
    public class UFOStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "UFO";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

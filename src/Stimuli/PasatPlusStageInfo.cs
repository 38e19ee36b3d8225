namespace Stimuli
{
    /// <summary>
    /// Stage of the PASAT Plus screen, whose PasatPlusEngine is not in the build; it carries only
    /// its label.
    /// </summary>
    public class PasatPlusStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "PASAT Plus";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

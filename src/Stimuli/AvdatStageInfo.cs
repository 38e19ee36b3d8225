namespace Stimuli
{
    /// <summary>
    /// Stage of the Avdat screen, whose AvdatTaskEngine is not in the build; it carries only its
    /// label.
    /// </summary>
    public class AvdatStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Avdat";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

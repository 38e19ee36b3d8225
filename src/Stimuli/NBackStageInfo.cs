namespace Stimuli
{
    /// <summary>
    /// Stage of the N-Back screen, whose LameBackBase is not in the build; it carries only its
    /// label.
    /// </summary>
    public class NBackStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "N-Back";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

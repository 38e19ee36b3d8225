namespace Stimuli
{
    /// <summary>
    /// Stage of the Rule Switch screen, whose RuleSwitchEngine is not in the build; it carries only
    /// its label.
    /// </summary>
    public class RuleSwitchStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Rule Switch";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

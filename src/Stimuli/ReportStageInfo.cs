namespace Stimuli
{
    /// <summary>
    /// Stage of the Report screen, whose ReportPanelUI is not in the build; it carries only its
    /// label.
    /// </summary>
    public class ReportStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Report";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

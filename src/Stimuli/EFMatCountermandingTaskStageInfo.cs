namespace Stimuli
{
    /// <summary>
    /// Stage of the EFMat Countermanding Task screen, whose EFMatCountermandingTaskModePanel is not
    /// in the build; it carries only its label.
    /// </summary>
    public class EFMatCountermandingTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "EFMat Countermanding Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

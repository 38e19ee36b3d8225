namespace Stimuli
{
    /// <summary>
    /// Stage of the EFMat Stroop Task screen, whose EFMatStroopTaskModePanel is not in the build;
    /// it carries only its label.
    /// </summary>
    public class EFMatStroopTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "EFMat Stroop Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

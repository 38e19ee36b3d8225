namespace Stimuli
{
    /// <summary>
    /// Stage of the EFMat Magnitude Task screen, whose EFMatMagnitudeTaskModePanel is not in the
    /// build; it carries only its label.
    /// </summary>
    public class EFMatMagnitudeTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "EFMat Magnitude Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

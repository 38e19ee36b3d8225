namespace Stimuli
{
    /// <summary>
    /// Stage of the EFMat Flanker Task scene, whose entry point is not in the build; it carries
    /// only its label.
    /// </summary>
    public class EFMatFlankerTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "EFMat Flanker Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

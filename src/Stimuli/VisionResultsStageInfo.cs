namespace Stimuli
{
    /// <summary>
    /// Stage of the Vision Results scene, whose entry point is not in the build; it carries only
    /// its label.
    /// </summary>
    public class VisionResultsStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Vision Results";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

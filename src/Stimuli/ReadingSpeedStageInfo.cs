namespace Stimuli
{
    /// <summary>
    /// Stage of the Reading Speed scene, whose entry point is not in the build; it carries only its
    /// label.
    /// </summary>
    public class ReadingSpeedStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Reading Speed";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

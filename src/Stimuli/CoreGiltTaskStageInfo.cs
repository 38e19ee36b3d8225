namespace Stimuli
{
    /// <summary>
    /// Stage of the Core Gilt Task scene, whose entry point is not in the build; it carries only
    /// its label.
    /// </summary>
    public class CoreGiltTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Core Gilt Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

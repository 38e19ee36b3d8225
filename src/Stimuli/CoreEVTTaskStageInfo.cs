namespace Stimuli
{
    /// <summary>
    /// Stage of the Core EVT Task scene, whose entry point is not in the build; it carries only its
    /// label.
    /// </summary>
    public class CoreEVTTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Core EVT Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

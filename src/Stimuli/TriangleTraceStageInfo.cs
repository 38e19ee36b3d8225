namespace Stimuli
{
    /// <summary>
    /// Stage of the Triangle Trace screen, which is not in the build; it carries only its label.
    /// </summary>
    public class TriangleTraceStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Triangle Trace";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

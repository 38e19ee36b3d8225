namespace Stimuli
{
    /// <summary>
    /// Stage of the Cancellation Task screen, whose D2Engine is not in the build; it carries only
    /// its label.
    /// </summary>
    public class CancellationTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Cancellation Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

namespace Stimuli
{
    /// <summary>
    /// The battery editor's choice that adds a new assessment; the editor step behind it is not in
    /// the build.
    /// </summary>
    public class NewAssessmentStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "New Assessment";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

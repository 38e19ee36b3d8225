namespace Stimuli
{
    /// <summary>
    /// The battery editor's choice that adds a shared assessment; the editor step behind it is not
    /// in the build.
    /// </summary>
    public class AddSharedAssessmentStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Add Shared Assessment";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

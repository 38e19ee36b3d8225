using Stimuli;

namespace Stimuli.PL
{
    /// <summary>
    /// The battery editor's choice that adds a new PL assessment; the editor step behind it is not
    /// in the build.
    /// </summary>
    public class NewPLAssessmentStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "New PL Assessment";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
    }
}

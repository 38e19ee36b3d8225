namespace Stimuli.PL
{
    /// <summary>
    /// Stage that runs a PL assessment held in the battery itself.
    /// </summary>
    public class LocalPLAssessmentStageInfo : BatteryStageInfo
    {
        public LocalPLAssessmentStageInfo()
        {
        }

        public LocalPLAssessmentStageInfo(PLAssessmentInfo assessment)
        {
            PLAssessmentInfo = assessment;
        }

        public PLAssessmentInfo PLAssessmentInfo { get; set; }

        public override string DisplayStageTypeText => "PL Assessment";
        public override string DisplayText => DisplayStageTypeText;
        public override string DisplayName => DisplayStageTypeText;
    }
}

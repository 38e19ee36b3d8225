// Pending: temporary until the study issue brings in AssessmentSerialization (shared assessments by name); delete then.
using System;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Runs an assessment shared by name among batteries.
    /// </summary>
    [PropertyChoiceTitle("Shared Assessment", "SharedAssessment")]
    [StringFieldDisplay("AssessmentName", "Assessment Name", "")]
    public class SharedAssessmentStageInfo : BatteryStageInfo
    {
        public override string DisplayStageTypeText => "Shared Assessment";
        public override string DisplayText => AssessmentName;
        public override string DisplayName => AssessmentName;

        [DisplayInputField("AssessmentName")]
        public string AssessmentName { get; set; }

        public AssessmentInfo GetAssessment()
        {
            throw new NotSupportedException("SharedAssessmentStageInfo waits for its task's issue");
        }
    }
}

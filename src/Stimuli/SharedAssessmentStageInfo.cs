using BGC.Parameters;
using Serialization;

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

        /// <summary>
        /// The shared assessment of that name; null when there is none.
        /// </summary>
        public AssessmentInfo GetAssessment() => AssessmentSerialization.GetAssessment(AssessmentName);
    }
}

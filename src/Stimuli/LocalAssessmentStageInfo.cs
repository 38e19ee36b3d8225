using System;
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Runs an assessment that the stage holds itself rather than one shared by name.
    /// </summary>
    [PropertyChoiceTitle("Local Assessment", "LocalAssessment")]
    public class LocalAssessmentStageInfo : BatteryStageInfo
    {
        public override string DisplayStageTypeText => "Local Assessment";
        public override string DisplayText => AssessmentInfo?.Name ?? "Local Assessment";
        public override string DisplayName => DisplayText;

        public AssessmentInfo AssessmentInfo { get; set; }

        /// <summary>
        /// The id the runner puts into the battery's service context as "taskId".
        /// </summary>
        public Guid TaskId { get; set; }

        public LocalAssessmentStageInfo()
        {
        }

        public LocalAssessmentStageInfo(AssessmentInfo assessmentInfo)
        {
            AssessmentInfo = assessmentInfo;
        }
    }
}

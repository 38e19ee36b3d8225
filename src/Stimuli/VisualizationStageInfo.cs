/*
 * Holds the assessment whose preview is shown, given either through the constructor or through the
 * property; the assessment's name labels the stage.
 */
using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Shows the stimulus preview of an assessment.
    /// </summary>
    [PropertyChoiceTitle("Visualization", "Visualization")]
    public class VisualizationStageInfo : BatteryStageInfo
    {
        public override string DisplayStageTypeText => "Visualization";
        /// <summary>
        /// With no assessment set, both texts fall back to "Visualization", so an instance built
        /// without arguments still has a label.
        /// </summary>
        public override string DisplayText => AssessmentInfo?.Name ?? "Visualization";
        public override string DisplayName => DisplayText;

        public AssessmentInfo AssessmentInfo { get; set; }

        public VisualizationStageInfo()
        {
        }

        public VisualizationStageInfo(AssessmentInfo assessmentInfo)
        {
            AssessmentInfo = assessmentInfo;
        }
    }
}

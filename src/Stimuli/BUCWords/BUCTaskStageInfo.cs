using BGC.Parameters;

namespace Stimuli.BUCWords
{
    /// <summary>
    /// The voice task with the BUC words.
    /// </summary>
    [PropertyChoiceTitle("BUC Words", "BUCTask")]
    public class BUCTaskStageInfo : VoiceTaskAssessmentStageInfo
    {
        protected override TaskType TaskType => TaskType.BUCTask;
    }
}

using BGC.Parameters;

namespace Stimuli.BKBSentences
{
    /// <summary>
    /// The voice task with the BKB sentences.
    /// </summary>
    [PropertyChoiceTitle("BKB Sentences", "BKBTask")]
    public class BKBTaskStageInfo : VoiceTaskAssessmentStageInfo
    {
        protected override TaskType TaskType => TaskType.BKBTask;
    }
}

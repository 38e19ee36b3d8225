using BGC.Parameters;

namespace Stimuli.BKBSentences
{
    /// <summary>
    /// The voice task with the BKB sentences, played in the voice runner game scene.
    /// </summary>
    [PropertyChoiceTitle("BKB Sentences Gamified", "GamifiedBKBTask")]
    public class BKBTaskGamifiedStageInfo : VoiceTaskAssessmentStageInfo, IGamifiedTaskStageInfo
    {
        [PropertyGroupTitle("Game Properties")]
        [AppendSelection(typeof(VoiceRunnerGamifiedPropertyGroup))]
        public IGamifiedPropertyGroup GamifiedProperties { get; set; }

        protected override TaskType TaskType => TaskType.GamifiedBKBTask;
    }
}

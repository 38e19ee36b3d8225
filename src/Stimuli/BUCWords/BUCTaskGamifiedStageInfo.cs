using BGC.Parameters;

namespace Stimuli.BUCWords
{
    /// <summary>
    /// The voice task with the BUC words, played in the voice runner game scene.
    /// </summary>
    [PropertyChoiceTitle("BUC Words Gamified", "GamifiedBUCTask")]
    public class BUCTaskGamifiedStageInfo : VoiceTaskAssessmentStageInfo, IGamifiedTaskStageInfo
    {
        [PropertyGroupTitle("Game Properties")]
        [AppendSelection(typeof(VoiceRunnerGamifiedPropertyGroup))]
        public IGamifiedPropertyGroup GamifiedProperties { get; set; }

        protected override TaskType TaskType => TaskType.GamifiedBUCTask;
    }
}

using BGC.Parameters;
using Downloadable;

namespace Stimuli
{
    /// <summary>
    /// Knowledge Builders quiz stage, opened through MenuManager.InitiateKnowledgeBuildersTask:
    /// QuestionsJson names the question file (a JSON array of rows with question, a, b, c, d,
    /// correct, level, facts and "picture number") that the QuizManager draws its rounds from.
    /// </summary>
    [PropertyChoiceTitle("Knowledge Builders", "KnowledgeBuildersTask")]
    [PropertyChoiceInfo("Knowledge Builders")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Knowledge Builders")]
    public class KBStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Knowledge Builders";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayPropertyGroupInline("QuestionsJson", "Questions JSON File")]
        public DownloadableJsonFile QuestionsJson { get; set; }
    }
}

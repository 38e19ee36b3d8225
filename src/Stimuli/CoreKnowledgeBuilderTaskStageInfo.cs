using BGC.Parameters;
using Downloadable;

namespace Stimuli
{
    /// <summary>
    /// Knowledge quiz stage (CoreKnowledgeBuilder), opened through
    /// MenuManager.InitiateCoreKnowledgeBuilderTask. The questions come from QuestionsJson (a JSON
    /// array of rows with question, topic, a, b, c, d, correct, level, facts, "picture number",
    /// TopicID and "per level"), or, without a URL, from the scene's question file. The scored
    /// quiz is Rounds rounds of QuestionsPerRound questions, from StartingLevel; after each round
    /// the level goes up at or above PassThreshold (the round's share right), down below
    /// FailThreshold, else stays. Practice asks PracticeQuestions questions with feedback; at
    /// PracticeErrorsForRemedial errors the remedial round follows. ResponseTimeoutTime (seconds)
    /// is each question's answer time.
    /// </summary>
    [PropertyChoiceTitle("Core Knowledge Builder Task", "CoreKnowledgeBuilderTask")]
    [PropertyChoiceInfo("Core Knowledge Builder Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Core Knowledge Builder Task")]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", true)]
    [BoolDisplay("EnableAssessment", "Enable Assessment", true)]
    [IntFieldDisplay("PracticeQuestions", "Practice Questions", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 2, 1, int.MaxValue, "")]
    [IntFieldDisplay("Rounds", "Rounds", 3, 1, int.MaxValue, "")]
    [IntFieldDisplay("QuestionsPerRound", "Questions Per Round", 5, 1, int.MaxValue, "")]
    [IntFieldDisplay("StartingLevel", "Starting Level", 1, 1, int.MaxValue, "")]
    [DoubleFieldDisplay("PassThreshold", "Pass Threshold", 0.8, 0, 1, "")]
    [DoubleFieldDisplay("FailThreshold", "Fail Threshold", 0.5, 0, 1, "")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 15, 0, double.MaxValue, "s")]
    public class CoreKnowledgeBuilderTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Core Knowledge Builder Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayPropertyGroupInline("QuestionsJson", "Questions JSON File")]
        public DownloadableJsonFile QuestionsJson { get; set; }

        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
        [DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
        [DisplayInputField("PracticeQuestions")] public int PracticeQuestions { get; set; }
        [DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }
        [DisplayInputField("Rounds")] public int Rounds { get; set; }
        [DisplayInputField("QuestionsPerRound")] public int QuestionsPerRound { get; set; }
        [DisplayInputField("StartingLevel")] public int StartingLevel { get; set; }
        [DisplayInputField("PassThreshold")] public double PassThreshold { get; set; }
        [DisplayInputField("FailThreshold")] public double FailThreshold { get; set; }
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
    }
}

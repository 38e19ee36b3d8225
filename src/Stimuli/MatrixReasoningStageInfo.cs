using BGC.Parameters;
using Downloadable;

namespace Stimuli
{
    /// <summary>
    /// Stage of the matrix reasoning task (MatrixReasoningEngine): the items of TaskData's asset list
    /// (in CustomTrialData's order when given, item indices separated by commas) of form FormNumber;
    /// the first PracticeItems are practice, and the rest run against TimeLimit seconds.
    /// </summary>
    [PropertyChoiceTitle("Matrix Reasoning", "MatrixReasoning")]
    [PropertyChoiceInfo("Matrix reasoning task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Matrix Reasoning")]
    [StringFieldDisplay("AssetListFile", "Asset List File", "assetlist.csv")]
    [StringFieldDisplay("CustomTrialData", "Custom Trial Order", "")]
    [IntFieldDisplay("FormNumber", "Form Number", 1, 1)]
    [IntFieldDisplay("PracticeItems", "Practice Items", 1, 0)]
    [DoubleFieldDisplay("TimeLimit", "Time Limit", 600, 1, double.MaxValue, "s")]
    public class MatrixReasoningStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "Matrix Reasoning";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayPropertyGroupInline("TaskData", "Task Data Archive")]
        public DownloadableArchive TaskData { get; set; }

        [DisplayInputField("AssetListFile")] public string AssetListFile { get; set; }
        [DisplayInputField("CustomTrialData")] public string CustomTrialData { get; set; }
        [DisplayInputField("FormNumber")] public int FormNumber { get; set; }
        [DisplayInputField("PracticeItems")] public int PracticeItems { get; set; }
        [DisplayInputField("TimeLimit")] public double TimeLimit { get; set; }
    }
}

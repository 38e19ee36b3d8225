using BGC.Parameters;
using BGC.Parameters.Algorithms;
using Stimuli;
using TaskPattern.Algorithm.AdaptiveScan;

namespace ForagingTask
{
    /// <summary>
    /// The task configuration of a foraging assessment: the game scene's settings, the adaptive
    /// algorithm and its saved state, the tutorial, and the dataset (by id from the scene's dataset
    /// assets, or a downloaded JSON file).
    /// </summary>
    [PropertyChoiceTitle("Foraging", "ForagingTask")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Foraging Task")]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", false)]
    [StringFieldDisplay("DatasetId", "Dataset Id", "default")]
    [BoolDisplay("ResetAlgorithmState", "Reset Algorithm State", false)]
    [BoolDisplay("SaveAlgorithmState", "Save Algorithm State", true)]
    [StringFieldDisplay("AlgorithmKey", "Algorithm Key", "")]
    public class ForagingTaskStageInfo : GeneralBatteryStageInfo, ITaskConfiguration, IGamifiedTaskStageInfo
    {
        public override string DisplayStageTypeText => "Foraging Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [PropertyGroupTitle("Game Properties")]
        [AppendSelection(typeof(ForagingGamifiedPropertyGroup), typeof(ForagingGamified3D))]
        public IGamifiedPropertyGroup GamifiedProperties { get; set; }

        [AppendSelection(typeof(AdaptiveScanAlgorithmGtp))]
        public IBinaryOutcomeAlgorithm Algorithm { get; set; }

        [DisplayInputField("EnableTutorial")]
        public bool EnableTutorial { get; set; }

        [DisplayInputField("DatasetId")]
        public string DatasetId { get; set; }

        [DisplayPropertyGroupInline("TaskDataJson", "Task Data")]
        public ForagingTaskJsonFile TaskDataJson { get; set; }

        [DisplayInputField("ResetAlgorithmState")]
        public bool ResetAlgorithmState { get; set; }

        [DisplayInputField("SaveAlgorithmState")]
        public bool SaveAlgorithmState { get; set; }

        [DisplayInputField("AlgorithmKey")]
        public string AlgorithmKey { get; set; }

        /// <summary>
        /// The stimuli of the two responses and the noise, as the assessment editor shows them.
        /// </summary>
        public StimulusCollection Response1 { get; set; } = new StimulusCollection();
        public StimulusCollection Response2 { get; set; } = new StimulusCollection();
        public StimulusCollection Noise { get; set; } = new StimulusCollection();

        public TaskType GetTaskType() => TaskType.ForagingTask;

        IAlgorithm ITaskConfiguration.GetAlgorithm() => Algorithm;
    }
}

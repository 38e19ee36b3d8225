/*
 * Defines the direction stage as the battery editor shows it. Each class-level display attribute
 * names a key that a property's DisplayInputField repeats, which gives that property its label and
 * default. Properties marked AppendSelection offer only the implementing types listed.
 * GetInputModeChoices, named by the dropdown attribute, supplies the input choices.
 */
using BGC.Parameters;
using BGC.Parameters.Algorithms;
using DirectionTask.Input;
using Stimuli;
using TaskPattern.Algorithm.AdaptiveScan;

namespace DirectionTask
{
    /// <summary>
    /// The task configuration of a direction assessment: how the direction is answered and which
    /// directions the stimuli point in, the adaptive algorithm and its saved state, which phases
    /// run, and the timing.
    /// </summary>
    [PropertyChoiceTitle("Direction", "DirectionTask")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Direction Task")]
    [EnumDropdownDisplay("InputMode", "Input", 0, "GetInputModeChoices")]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", true)]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", false)]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("UseTimeOut", "Enable Time Out", true)]
    [BoolDisplay("ResetAlgorithmState", "Reset Algorithm State", false)]
    [BoolDisplay("SaveAlgorithmState", "Save Algorithm State", true)]
    [StringFieldDisplay("AlgorithmKey", "Algorithm Key", "")]
    public class DirectionTaskStageInfo : GeneralBatteryStageInfo, ITaskConfiguration, IRunnerStageInfo
    {
        /// <summary>
        /// DisplayText and DisplayName both show StageLabel, whose default is "Direction Task".
        /// </summary>
        public override string DisplayStageTypeText => "Direction Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("InputMode")]
        public InputMode InputMode { get; set; }

        /// <summary>
        /// The stimulus direction can only be one of these two types.
        /// </summary>
        [AppendSelection(typeof(UpDownRandomStimulusDirection), typeof(NoneStimulusDirection))]
        public IStimulusDirection StimulusDirection { get; set; }

        /// <summary>
        /// This is the only algorithm choice, and it is the type DirectionTaskTask reads Level
        /// from; any other algorithm logs level -1.
        /// </summary>
        [AppendSelection(typeof(AdaptiveScanAlgorithmGtp))]
        public IBinaryOutcomeAlgorithm Algorithm { get; set; }

        [DisplayInputField("EnablePractice")]
        public bool EnablePractice { get; set; }

        /// <summary>
        /// Remedial runs only when practice is enabled as well (see DirectionTaskTasks); both are
        /// on by default.
        /// </summary>
        [DisplayInputField("EnableRemedial")]
        public bool EnableRemedial { get; set; }

        [DisplayInputField("EnableTutorial")]
        public bool EnableTutorial { get; set; }

        /// <summary>
        /// With Task Only on, only the assessment runs, whatever the other phase flags say.
        /// </summary>
        [DisplayInputField("TaskOnly")]
        public bool TaskOnly { get; set; }

        /// <summary>
        /// On by default, yet the tutorial never times out.
        /// </summary>
        [DisplayInputField("UseTimeOut")]
        public bool UseTimeOut { get; set; }

        /// <summary>
        /// Fixed or controlled; DirectionTaskTimingConfig wraps the chosen one.
        /// </summary>
        [AppendSelection(typeof(FixedInterTrialTime), typeof(ControlledInterTrialTime))]
        public IInterTrialsTimeMS TrialIntervalMs { get; set; }

        [AppendSelection(typeof(FixedTimeOutTimeMS), typeof(ControlledTimeOutTimeTimeMS))]
        public ITimeOutTimeMS TimeOutTime { get; set; }

        [DisplayInputField("ResetAlgorithmState")]
        public bool ResetAlgorithmState { get; set; }

        /// <summary>
        /// Reset is off and save is on by default, and the algorithm key starts empty.
        /// </summary>
        [DisplayInputField("SaveAlgorithmState")]
        public bool SaveAlgorithmState { get; set; }

        [DisplayInputField("AlgorithmKey")]
        public string AlgorithmKey { get; set; }

        /// <summary>
        /// Virtual, so a derived stage can report another task type.
        /// </summary>
        public virtual TaskType GetTaskType() => TaskType.DirectionTask;

        /// <summary>
        /// An explicit interface member, so Algorithm is exposed as IAlgorithm only through
        /// ITaskConfiguration.
        /// </summary>
        IAlgorithm ITaskConfiguration.GetAlgorithm() => Algorithm;

        /// <summary>
        /// A new list is built on each call. The values are the enum's ints, which the dropdown
        /// stores in InputMode.
        /// </summary>
        public static System.Collections.Generic.List<ValueNamePair> GetInputModeChoices() => new System.Collections.Generic.List<ValueNamePair>
        {
            new ValueNamePair((int)InputMode.Tap, "Tap"),
            new ValueNamePair((int)InputMode.Swipe, "Swipe")
        };
    }
}

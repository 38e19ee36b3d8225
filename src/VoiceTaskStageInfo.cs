/*
 * Holds the editor settings of a voice task stage: trial data files, trial shuffling, answer and
 * set limits, inter-trial and timeout times, input mode, circle layout and algorithm-state saving.
 * The class attributes declare each field's label, default and range, and each DisplayInputField
 * key ties a property to one of them, so the keys, not the property names, must stay in step.
 * Several interface members exist only to satisfy their interfaces: the algorithm getters return
 * null and three sentence-task values throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using BGC.Parameters.Algorithms;
using DirectionTask;
using Stimuli;
using Stimuli.BKBSentences;
using TaskPattern.Algorithm.AdaptiveScan;
using Task = System.Threading.Tasks.Task;

[PropertyChoiceTitle("Voice", "", ChoiceRenderingModifier.Default)]
[IntFieldDisplay("MaxAnswers", "Max number of answers", 2, 2, 100)]
[StringFieldDisplay("StageLabel", "Stage Label", "Voice Task")]
[DoubleFieldDisplay("startRotation", "Circle start rotation", 0, 0, 360)]
[DoubleFieldDisplay("itemRotation", "Circle item rotation", 0, 0, 360)]
[DoubleFieldDisplay("distanceOffset", "Circle items distance offset", 0, -0.5, 0.5)]
[DoubleFieldDisplay("sizeOffset", "Circle items size offset", 0, -0.5, 0.5)]
[EnumDropdownDisplay("Layout", "Layout", 0, "LayoutDisplayChoices")]
[BoolDisplay("ShuffleTrials", "Shuffle trials", true)]
[BoolDisplay("ResetAlgorithmState", "Reset Algorithm State", false)]
[BoolDisplay("SaveAlgorithmState", "Save Algorithm State", true)]
[StringFieldDisplay("AlgorithmKey", "Algorithm Key", "")]
[BoolDisplay("EnableTutorial", "EnableTutorial", false)]
[BoolDisplay("UseTimeOut", "Enable Time Out", true)]
[DoubleFieldDisplay("TimeOutTime", "Time Out time", 1000, 0, double.MaxValue, "ms")]
[EnumDropdownDisplay("InputMode", "Input", 0, "GetInputModeChoices")]
public class VoiceTaskStageInfo : GeneralBatteryStageInfo, ITaskConfiguration, IPropertyGroup, ISentenceTaskParameters, IRunnerStageInfo
{
    
    [DisplayInputField("EnableTutorial")]
    public bool EnableTutorial { get; set; }
    
    [DisplayPropertyGroupInline("TrialBlockDataUrl", "Trial Block Data")]
    public VoiceTaskJsonFile TrialBlockDataJson { get; set; }
    
    [DisplayPropertyGroupInline("TrialDatasetUrl", "Trial Dataset")]
    public VoiceTaskJsonFile TrialDatasetJson { get; set; }

    [DisplayInputField("ShuffleTrials")] public bool ShuffleTrials { get; set; }
    /// <summary>
    /// The editor offers a fixed or a controlled variant for each of these limits and times.
    /// </summary>
    [AppendSelection(typeof(FixedMaxSet), typeof(ControlledMaxSet))]
    public IMaxSet MaxSets { get; set; }
    [AppendSelection(typeof(FixedMaxAnswer), typeof(ControlledMaxAnswer))]
    public IMaxAnswer MaxAnswers { get; set; }
    
    [AppendSelection(typeof(FixedInterTrialTime), typeof(ControlledInterTrialTime))]
    public IInterTrialsTimeMS TrialIntervalMs { get; set; }

    TaskType ITaskConfiguration.GetTaskType()
    {
        return TaskType.MAX;
    }
    
    IAlgorithm ITaskConfiguration.GetAlgorithm()
    {
        return null;
    }

    [DisplayInputField("InputMode")]public DirectionTask.Input.InputMode InputMode { get; set; }
    
    [DisplayInputField("Layout")]public Layout layout { get; set; }
    [DisplayInputField("startRotation")]public double startRotation { get; set; }
    [DisplayInputField("itemRotation")]public double itemRotation { get; set; }
    /// <summary>
    /// Bound to the distanceOffset field, so its editor range is -0.5 to 0.5.
    /// </summary>
    [DisplayInputField("distanceOffset")]public double circleOffset { get; set; }
    [DisplayInputField("sizeOffset")]public double sizeOffset { get; set; }
    /// <summary>
    /// Get-only with no display attribute, so the direction is always none and cannot be edited.
    /// </summary>
    public IStimulusDirection StimulusDirection { get; } = new NoneStimulusDirection();

    [DisplayInputField("UseTimeOut")] public bool UseTimeOut { get; set; }
    [AppendSelection(typeof(FixedTimeOutTimeMS), typeof(ControlledTimeOutTimeTimeMS))] 
    public ITimeOutTimeMS TimeOutTime { get; set; }
    
    [DisplayInputField("ResetAlgorithmState")]public bool ResetAlgorithmState { get; set; }
    [DisplayInputField("SaveAlgorithmState")]public bool SaveAlgorithmState { get; set; }
    [DisplayInputField("AlgorithmKey")]public string AlgorithmKey { get; set; }
    [DisplayInputFieldKey("AlgorithmKeyKey")]public string AlgorithmKeyKey { get; set; }
    
    /// <summary>
    /// Named as a string in the Layout dropdown attribute, so the two must stay in step; it lists
    /// every Layout value with its integer value and name.
    /// </summary>
    public static List<ValueNamePair> LayoutDisplayChoices()
    {
        return ((Layout[])Enum.GetValues(typeof(Layout)))
            .Cast<Layout>()
            .Select(x => new ValueNamePair((int)x, x.ToString()))
            .ToList();
    }
    
    public static List<ValueNamePair> GetInputModeChoices()
    {
        // The InputMode dropdown offers only these two choices, stored by their integer values.
        return new List<ValueNamePair>()
        {
            new ValueNamePair((int)DirectionTask.Input.InputMode.Tap, "Tap"),
            new ValueNamePair((int)DirectionTask.Input.InputMode.Swipe, "Swipe")
        };
    }

    IBinaryOutcomeAlgorithm ISentenceTaskParameters.GetAlgorithm()
    {
        return null;
    }

    public override string DisplayStageTypeText { get => "Voice Task"; }
    /// <summary>
    /// Both display texts use StageLabel, whose default is Voice Task.
    /// </summary>
    public override string DisplayText { get => StageLabel; }
    public override string DisplayName { get => StageLabel; }

    /// <summary>
    /// Empty: this stage adds no rectification of state variables.
    /// </summary>
    public override void UpdateStateVarRectifier(InputRectificationContainer rectifier)
    {
        
    }

    /// <summary>
    /// These throw NotSupportedException when read, so callers must not use them for this stage.
    /// </summary>
    double ISentenceTaskParameters.FeedbackDuration => throw new NotSupportedException();
    bool ISentenceTaskParameters.MaskSentences => throw new NotSupportedException();
    public double InterTrialInterval => throw new NotSupportedException();
}

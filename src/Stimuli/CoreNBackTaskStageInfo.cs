/*
 * Holds the settings of an n-back stage as editor-bound properties. Each class attribute declares
 * a field's key, label, default and range, and the property marked DisplayInputField with the same
 * key holds its value. Three results go the other way, each paired with a string property naming
 * the key it is stored under. The two static methods supply the enum dropdowns, which find them by
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;
using CoreNBack;
using CoreSessionTimer;

namespace Stimuli
{
    /// <summary>
    /// An n-back stage: which phases run, the stimulus type and set, the trial, target and lure
    /// counts, the timing, the difficulty algorithm and its saved state, fixed trial lists, the
    /// difficulty-change rule and the session timer. The outputs are the run's errors and levels.
    /// The defaults are those the n-back bootstrapper falls back on.
    /// </summary>
    [PropertyChoiceTitle("CoreNBack Task", "CoreNBackTask")]
    [StringFieldDisplay("StageLabel", "Stage Label", "CoreNBack Task")]
    [EnumDropdownDisplay("TaskOnlyType", "Task Only", (int)CoreNBackTaskConfig.TaskOnlyType.None, "GetTaskOnlyChoices")]
    [BoolDisplay("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]
    [BoolDisplay("EnablePractice", "EnablePractice", true)]
    [BoolDisplay("EnableRemedial", "EnableRemedial", true)]
    [EnumDropdownDisplay("StimType", "Stimulus Type", 0, "GetStimTypeChoices")]
    [StringFieldDisplay("StimulsSetKey", "StimulusSet Key (empty: the type's set)", "")]
    [IntFieldDisplay("NumTrials", "Number of Trials", 40, 1, int.MaxValue)]
    [IntFieldDisplay("NumTargets", "Number of Targets", 12, 0, int.MaxValue)]
    [IntFieldDisplay("NumLures", "Number of Lures", 12, 0, int.MaxValue)]
    [IntFieldDisplay("NumItemsInStimSet", "Items In Stimulus Set", 6, 1, int.MaxValue)]
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 2, 1, int.MaxValue)]
    [DoubleFieldDisplay("FeedbackLingerDuration", "Feedback Linger Duration", 0.3, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ITIAfterFeedback", "ITI After Feedback", 0.2, 0, double.MaxValue, "s")]
    [StringFieldDisplay("FixedPracticeTrials", "Fixed Practice Trials", "")]
    [StringFieldDisplay("FixedRemedialTrials", "Fixed Remedial Trials", "")]
    [StringFieldDisplay("FixedTutorialTrials", "Fixed Tutorial Trials", "")]
    [DoubleFieldDisplay("StimSizeScale", "Stimulus Size Scale", 1, 0, double.MaxValue)]
    [BoolDisplay("ShowAssessmentFeedback", "Show Assessment Feedback", false)]
    [BoolDisplay("ShowFeedbackSquare", "Show Feedback Square", false)]
    [StringFieldDisplay("CurrentDifficultyOut", "Current Difficulty Out", "")]
    [StringFieldDisplay("HighestDifficultyOut", "Highest Difficulty Out", "")]
    [StringFieldDisplay("ErrorCountOut", "Error Count Out", "")]
    [BoolDisplay("SaveAlgorithmState", "Save Algorithm State", false)]
    [StringFieldDisplay("AlgorithmStateKey", "Saved Algorithm State Key", "")]
    [BoolDisplay("ResetAlgorithmState", "Reset Previously Saved Algorithm State", false)]
    [BoolDisplay("ShowSessionDebug", "Debug: Show Session Time", false)]
    public class CoreNBackTaskStageInfo : GeneralBatteryStageInfo
    {
        // The stage type text is fixed, while the list text and the name both show the label.
        public override string DisplayStageTypeText => "CoreNBack Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        // The key must match the EnumDropdownDisplay attribute above, whose default is the None
        // member cast to int and whose choices come from GetTaskOnlyChoices.
        [DisplayInputField("TaskOnlyType")]
        public CoreNBackTaskConfig.TaskOnlyType TaskOnlyType { get; set; }

        [DisplayInputField("TutorialMode")]
        public bool TutorialMode { get; set; }

        [DisplayInputField("EnablePractice")]
        public bool EnablePractice { get; set; }

        [DisplayInputField("EnableRemedial")]
        public bool EnableRemedial { get; set; }

        [DisplayInputField("StimType")]
        public CoreNBackDatasetItem.StimType StimType { get; set; }

        // The key is spelled StimulsSetKey in both the attribute and the property, and renaming
        // only one of them breaks the pairing. By its label, an empty value means the stimulus
        // type's own set.
        [DisplayInputField("StimulsSetKey")]
        public string StimulsSetKey { get; set; }

        // Each bound applies to one field only: trials start at 1, and targets and lures at 0.
        // With the defaults, 12 targets and 12 lures take 24 of the 40 trials.
        [DisplayInputField("NumTrials")]
        public int NumTrials { get; set; }

        [DisplayInputField("NumTargets")]
        public int NumTargets { get; set; }

        [DisplayInputField("NumLures")]
        public int NumLures { get; set; }

        [DisplayInputField("NumItemsInStimSet")]
        public int NumItemsInStimSet { get; set; }

        [DisplayInputField("StartingDifficulty")]
        public int StartingDifficulty { get; set; }

        // Both waits are in seconds, as the "s" unit on their attributes shows, and may be zero;
        // they default to 0.3 and 0.2.
        [DisplayInputField("FeedbackLingerDuration")]
        public double FeedbackLingerDuration { get; set; }

        [DisplayInputField("ITIAfterFeedback")]
        public double ITIAfterFeedback { get; set; }

        // The three fixed trial lists are free strings, empty by default, and this class stores
        // them as typed without parsing them.
        [DisplayInputField("FixedPracticeTrials")]
        public string FixedPracticeTrials { get; set; }

        [DisplayInputField("FixedRemedialTrials")]
        public string FixedRemedialTrials { get; set; }

        [DisplayInputField("FixedTutorialTrials")]
        public string FixedTutorialTrials { get; set; }

        [DisplayInputField("StimSizeScale")]
        public double StimSizeScale { get; set; }

        [DisplayInputField("ShowAssessmentFeedback")]
        public bool ShowAssessmentFeedback { get; set; }

        [DisplayInputField("ShowFeedbackSquare")]
        public bool ShowFeedbackSquare { get; set; }

        // Each output is a pair: an int marked OutputField that carries the value, and a string
        // marked DisplayOutputFieldKey with the same key that names where it is saved. That key is
        // empty by default.
        [OutputField("CurrentDifficultyOut")]
        public int CurrentDifficultyOut { get; set; }

        [DisplayOutputFieldKey("CurrentDifficultyOut")]
        public string CurrentDifficultyOutKey { get; set; }

        [OutputField("HighestDifficultyOut")]
        public int HighestDifficultyOut { get; set; }

        [DisplayOutputFieldKey("HighestDifficultyOut")]
        public string HighestDifficultyOutKey { get; set; }

        [OutputField("ErrorCountOut")]
        public int ErrorCountOut { get; set; }

        [DisplayOutputFieldKey("ErrorCountOut")]
        public string ErrorCountOutKey { get; set; }

        // Four algorithm types are offered for this interface, and the property holds whichever
        // one is chosen.
        [AppendSelection(typeof(CoreNBackStandardProgressionMaxErrorsAlgorithm), typeof(CoreNBackSimpleStaircaseAlgorithm),
            typeof(CoreNBackOnlineWeightedAlgorithm), typeof(CoreNBackRecencyWeightedAlgorithm))]
        public IAdaptiveDifficultyAlgorithm Algorithm { get; set; }

        // Only NBackDifficultyChangeProperties is listed, and the property is typed as that class
        // rather than as an interface.
        [PropertyGroupTitle("Difficulty Change", "")]
        [AppendSelection(typeof(NBackDifficultyChangeProperties))]
        public NBackDifficultyChangeProperties DifficultyChangeProperties { get; set; }

        // The algorithm-state settings work as a set: a save flag, the key to store under, and a
        // flag to reset a state saved earlier. By default, both flags are off and the key is
        // empty.
        [DisplayInputField("SaveAlgorithmState")]
        public bool SaveAlgorithmState { get; set; }

        [DisplayInputField("AlgorithmStateKey")]
        public string AlgorithmStateKey { get; set; }

        [DisplayInputField("ResetAlgorithmState")]
        public bool ResetAlgorithmState { get; set; }

        // The choices are a null timer type and a general one, both behind
        // ISessionTimedTaskProperties.
        [AppendSelection(typeof(NullSessionTimedTaskProperties), typeof(GeneralSessionTimedTaskProperties))]
        [PropertyGroupTitle("Session Timer Properties", "")]
        public ISessionTimedTaskProperties SessionTimedTaskProperties { get; set; }

        [DisplayInputField("ShowSessionDebug")]
        public bool ShowSessionDebug { get; set; }

        // Both lists come from EnumChoices over the enum's members, so adding an enum member adds
        // a dropdown entry with no change here.
        public static List<ValueNamePair> GetTaskOnlyChoices() => EnumChoices<CoreNBackTaskConfig.TaskOnlyType>();

        public static List<ValueNamePair> GetStimTypeChoices() => EnumChoices<CoreNBackDatasetItem.StimType>();
    }
}

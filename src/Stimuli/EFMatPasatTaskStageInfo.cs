/*
 * Holds the settings of one PASAT stage. Each property is tied by its DisplayInputField key to the
 * class-level attribute with the same key, which gives the field's label, default and range. The
 * skin and task-only dropdowns get their choices from the two static methods at the end. Timing
 * fields are in seconds, while the trial counts and the remedial threshold are non-negative ints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using EFMatPasat;

namespace Stimuli
{
    /// <summary>
    /// EFMat PASAT stage, started through MenuManager.InitiateEFMatPasatTask: phases, timing (s),
    /// block sizes, the remedial threshold and keyboard keys. EFMatPasatTaskController runs it.
    /// </summary>
    [PropertyChoiceTitle("EFMat PASAT Task", "EFMatPasatTask")]
    [PropertyChoiceInfo("EFMat PASAT Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "EFMat PASAT Task")]
    [EnumDropdownDisplay("SkinType", "Skin", 0, "GetSkinType")]
    [EnumDropdownDisplay("TaskOnlyType", "Task Only", 0, "GetTaskOnlyType")]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", true)]
    [BoolDisplay("IncludeFeedbackTimeInReactionTime", "Include Feedback Time In Reaction Time", false)]
    [DoubleFieldDisplay("StimPrepDuration", "Stim Prep Duration", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("CueDuration", "Cue Duration", 3, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTime", "Response Time", 30, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("PracticeResponseHighlightTime", "Practice Response Highlight Time", 0.5, 0, double.MaxValue, "s")]
    [BoolDisplay("UsingRemedial", "Using Remedial", true)]
    [IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 1, 0, int.MaxValue)]
    [IntFieldDisplay("NumPracticeTrials", "Practice Trials", 6, 0, int.MaxValue)]
    [IntFieldDisplay("NumAssessmentTrials", "Assessment Trials", 21, 0, int.MaxValue)]
    [BoolDisplay("UsingKeyboardInputs", "Keyboard Answers", false)]
    [StringFieldDisplay("KeyboardInputs", "Keyboard Keys", "")]
    public class EFMatPasatTaskStageInfo : GeneralBatteryStageInfo
    {
        // The type name shown for every stage of this class; the two label overrides below echo
        // StageLabel.
        public override string DisplayStageTypeText => "EFMat PASAT Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        // The key must match the EnumDropdownDisplay key "SkinType", which preselects value 0.
        [DisplayInputField("SkinType")] public SkinType SkinType { get; set; }
        [DisplayInputField("TaskOnlyType")] public EFMatPasatTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
        [DisplayInputField("IncludeFeedbackTimeInReactionTime")] public bool IncludeFeedbackTimeInReactionTime { get; set; }
        // These four timings are in seconds from 0 up: StimPrepDuration defaults to 1, CueDuration
        // to 3, ResponseTime to 30 and PracticeResponseHighlightTime to 0.5.
        [DisplayInputField("StimPrepDuration")] public double StimPrepDuration { get; set; }
        [DisplayInputField("CueDuration")] public double CueDuration { get; set; }
        [DisplayInputField("ResponseTime")] public double ResponseTime { get; set; }
        [DisplayInputField("PracticeResponseHighlightTime")] public double PracticeResponseHighlightTime { get; set; }
        [DisplayInputField("UsingRemedial")] public bool UsingRemedial { get; set; }
        // Non-negative with a default of 1; UsingRemedial and EnableRemedial are separate flags,
        // and both default to true.
        [DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }
        // The defaults are 6 practice trials and 21 assessment trials, and each field's range
        // allows 0.
        [DisplayInputField("NumPracticeTrials")] public int NumPracticeTrials { get; set; }
        [DisplayInputField("NumAssessmentTrials")] public int NumAssessmentTrials { get; set; }
        // Keyboard answering is off by default. KeyboardInputs is free text, and this class does
        // no format check on it.
        [DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }
        [DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }

        // Take(4) keeps only the first four SkinType values by underlying value, the same as the
        // number-line and rule-switch skin lists.
        public static List<ValueNamePair> GetSkinType() => EnumChoices<SkinType>().Take(4).ToList();
        // Offers every TaskOnlyType value of the PASAT config, and its attribute preselects 0.
        public static List<ValueNamePair> GetTaskOnlyType() => EnumChoices<EFMatPasatTaskConfig.TaskOnlyType>();
    }
}

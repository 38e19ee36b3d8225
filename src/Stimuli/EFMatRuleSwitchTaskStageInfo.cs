/*
 * Holds the settings of one rule-switch stage, including two nested property groups: the sequence
 * algorithm and the downloadable task data archive. Plain fields are tied by DisplayInputField key
 * to the class-level attribute with the same key, which supplies the label, default and range. The
 * Get* methods supply the three enum dropdown lists. The colour, shape and mixed blocks each get
 * their own phase toggles, while the timing fields are shared seconds values, and the assessment
 * sizes and remedial thresholds are non-negative ints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using Downloadable;
using EFMatCongruency;
using EFMatRuleSwitch;

namespace Stimuli
{
    /// <summary>
    /// Rule-switch stage, run as a general stage in EFMatRuleSwitchTaskScene. Picks the colour
    /// (letter), shape (number) and mixed blocks' phases (or one task-only part of the mixed
    /// block), the mock-trial tutorial (TutorialMode), timing in seconds, the assessment sizes, the
    /// remedial thresholds and the sequence settings; the trials come from the files of the task
    /// data archive (TaskDataArchive, a folder).
    /// </summary>
    [PropertyChoiceTitle("EFMat Rule Switch Task", "EFMatRuleSwitchTask")]
    [PropertyChoiceInfo("EFMat Rule Switch Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "EFMat Rule Switch Task")]
    [EnumDropdownDisplay("SkinType", "Skin", 0, "GetSkinType")]
    [EnumDropdownDisplay("TaskOnlyType", "Task Only", 0, "GetTaskOnlyType")]
    [BoolDisplay("TutorialMode", "Mock-Trial Tutorial", false)]
    [BoolDisplay("EnableColorTutorial", "Enable Color Tutorial", false)]
    [BoolDisplay("EnableColorPractice", "Enable Color Practice", true)]
    [BoolDisplay("EnableColorRemedial", "Enable Color Remedial", true)]
    [BoolDisplay("EnableColorAssessment", "Enable Color Assessment", true)]
    [BoolDisplay("EnableShapeTutorial", "Enable Shape Tutorial", false)]
    [BoolDisplay("EnableShapePractice", "Enable Shape Practice", true)]
    [BoolDisplay("EnableShapeRemedial", "Enable Shape Remedial", true)]
    [BoolDisplay("EnableShapeAssessment", "Enable Shape Assessment", true)]
    [BoolDisplay("EnableMixedTutorial", "Enable Mixed Tutorial", false)]
    [BoolDisplay("EnableMixedPractice", "Enable Mixed Practice", true)]
    [BoolDisplay("EnableMixedRemedial", "Enable Mixed Remedial", true)]
    [EnumDropdownDisplay("StimType", "Stimulus Type", 2, "GetStimType")]
    [DoubleFieldDisplay("ResponseTime", "Response Time", 15, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("FeedbackTime", "Feedback Time", 1.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ITITime", "ITI Time", 0.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("StimDisplayTime", "Stimulus Display Time", 15, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("PreTaskTime", "Pre-Task Time", 0.5, 0, double.MaxValue, "s")]
    [IntFieldDisplay("ColorAssessmentSets", "Color Assessment Trials", 5, 0, int.MaxValue)]
    [IntFieldDisplay("ShapeAssessmentSets", "Shape Assessment Trials", 5, 0, int.MaxValue)]
    [IntFieldDisplay("LetterNumberAssessmentSets", "Mixed Assessment Trials", 64, 0, int.MaxValue)]
    [DoubleFieldDisplay("StimSeparation", "Stimulus Separation", 0, 0, double.MaxValue)]
    [BoolDisplay("UsingRemedial", "Using Remedial", true)]
    [IntFieldDisplay("SinglePracticeErrorsForRemedial", "Single Practice Errors For Remedial", 1, 0, int.MaxValue)]
    [IntFieldDisplay("MixedPracticeErrorsForRemedial", "Mixed Practice Errors For Remedial", 2, 0, int.MaxValue)]
    [BoolDisplay("IncludeFeedbackTimeInReactionTime", "Include Feedback Time In Reaction Time", false)]
    public class EFMatRuleSwitchTaskStageInfo : GeneralBatteryStageInfo
    {
        // The fixed type name shown for all stages of this class; DisplayText and DisplayName echo
        // StageLabel.
        public override string DisplayStageTypeText => "EFMat Rule Switch Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayInputField("SkinType")] public SkinType SkinType { get; set; }
        [DisplayInputField("TaskOnlyType")] public EFMatRuleSwitchTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
        // Off by default; this is a separate switch from the per-block tutorial toggles that
        // follow, which also default to off.
        [DisplayInputField("TutorialMode")] public bool TutorialMode { get; set; }
        // For the colour block, the tutorial defaults to off while practice, remedial and
        // assessment default to on; the shape toggles below use the same defaults.
        [DisplayInputField("EnableColorTutorial")] public bool EnableColorTutorial { get; set; }
        [DisplayInputField("EnableColorPractice")] public bool EnableColorPractice { get; set; }
        [DisplayInputField("EnableColorRemedial")] public bool EnableColorRemedial { get; set; }
        [DisplayInputField("EnableColorAssessment")] public bool EnableColorAssessment { get; set; }
        [DisplayInputField("EnableShapeTutorial")] public bool EnableShapeTutorial { get; set; }
        [DisplayInputField("EnableShapePractice")] public bool EnableShapePractice { get; set; }
        [DisplayInputField("EnableShapeRemedial")] public bool EnableShapeRemedial { get; set; }
        [DisplayInputField("EnableShapeAssessment")] public bool EnableShapeAssessment { get; set; }
        // The mixed block has only tutorial, practice and remedial toggles; its trial count is
        // LetterNumberAssessmentSets.
        [DisplayInputField("EnableMixedTutorial")] public bool EnableMixedTutorial { get; set; }
        [DisplayInputField("EnableMixedPractice")] public bool EnableMixedPractice { get; set; }
        [DisplayInputField("EnableMixedRemedial")] public bool EnableMixedRemedial { get; set; }
        // Uses the congruency task's StimType enum, and its dropdown preselects value 2 rather
        // than 0 like the others.
        [DisplayInputField("StimType")] public EFMatCongruencyDatasetItem.StimType StimType { get; set; }
        // All five timings are in seconds from 0 up; the defaults are 15 for response, 1.5 for
        // feedback, 0.5 for ITI, 15 for display and 0.5 for pre-task.
        [DisplayInputField("ResponseTime")] public double ResponseTime { get; set; }
        [DisplayInputField("FeedbackTime")] public double FeedbackTime { get; set; }
        [DisplayInputField("ITITime")] public double ITITime { get; set; }
        [DisplayInputField("StimDisplayTime")] public double StimDisplayTime { get; set; }
        [DisplayInputField("PreTaskTime")] public double PreTaskTime { get; set; }
        // The editor labels call these trials, though the property names say sets; the defaults
        // are 5 colour, 5 shape and 64 mixed.
        [DisplayInputField("ColorAssessmentSets")] public int ColorAssessmentSets { get; set; }
        [DisplayInputField("ShapeAssessmentSets")] public int ShapeAssessmentSets { get; set; }
        [DisplayInputField("LetterNumberAssessmentSets")] public int LetterNumberAssessmentSets { get; set; }
        // Non-negative with a default of 0, and its attribute gives no unit.
        [DisplayInputField("StimSeparation")] public double StimSeparation { get; set; }
        [DisplayInputField("UsingRemedial")] public bool UsingRemedial { get; set; }
        // Defaults to 1 for the single-rule threshold, against 2 for the mixed one; both allow 0.
        [DisplayInputField("SinglePracticeErrorsForRemedial")] public int SinglePracticeErrorsForRemedial { get; set; }
        [DisplayInputField("MixedPracticeErrorsForRemedial")] public int MixedPracticeErrorsForRemedial { get; set; }
        [DisplayInputField("IncludeFeedbackTimeInReactionTime")] public bool IncludeFeedbackTimeInReactionTime { get; set; }

        // Grouped under the "Sequence" title; AppendSelection offers
        // EFMatRuleSwitchStandardSequence as the choice for this property, which is typed to that
        // class itself.
        [PropertyGroupTitle("Sequence")]
        [AppendSelection(typeof(EFMatRuleSwitchStandardSequence))]
        public EFMatRuleSwitchStandardSequence Algorithm { get; set; }

        // Shown inline as its own property group rather than as a separate selection.
        [DisplayPropertyGroupInline("TaskDataArchive", "Task Data Archive")]
        public DownloadableArchive TaskDataArchive { get; set; }

        // Take(4) keeps the four lowest-valued SkinType values, as in the other EFMat stages.
        public static List<ValueNamePair> GetSkinType() => EnumChoices<SkinType>().Take(4).ToList();
        public static List<ValueNamePair> GetTaskOnlyType() => EnumChoices<EFMatRuleSwitchTaskConfig.TaskOnlyType>();
        // Lists every StimType value; the attribute above makes 2 the editor default.
        public static List<ValueNamePair> GetStimType() => EnumChoices<EFMatCongruencyDatasetItem.StimType>();
    }
}

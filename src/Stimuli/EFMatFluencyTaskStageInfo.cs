/*
 * Declares the fluency stage's editable settings. Each scalar property is tied by its
 * DisplayInputField key to a class-level attribute that gives its label and default. The three
 * enum dropdowns name the static Get methods at the bottom by string. FeedbackSettings is a nested
 * settings object whose only offered type is MuriFeedbackSettings. Some settings come as a switch
 * plus a value, and the dataset is described both by the FixedDataset enum and by a row of
 * booleans. This class keeps all of these side by side and resolves none of them itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using EFMatFluency;
using NewMuri;

namespace Stimuli
{
    /// <summary>
    /// Arithmetic fluency stage, run as a general stage in EFMatFluencyTaskScene. Picks the phases
    /// (scripted tutorial, practice, remedial, assessment, or the assessment alone), the timing in
    /// seconds (prep and cue can be switched off; the overall assessment timer ends the run), the
    /// practice and assessment sizes, the dataset (QM or WJ, FixedDataset) and the operations drawn
    /// from it, the keypad side or a hand picker that asks for it, and the skin.
    /// </summary>
    [PropertyChoiceTitle("EFMat Fluency Task", "EFMatFluencyTask")]
    [PropertyChoiceInfo("EFMat Fluency Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "EFMat Fluency Task")]
    [EnumDropdownDisplay("SkinType", "Skin", 0, "GetSkinType")]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("TutorialMode", "New Tutorial", false)]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", false)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", true)]
    [BoolDisplay("EnableAssessment", "Enable Assessment", true)]
    [BoolDisplay("UseStimPrepDuration", "Use Stim Prep Duration", true)]
    [DoubleFieldDisplay("StimPrepDuration", "Stim Prep Duration", 1, 0, double.MaxValue, "s")]
    [BoolDisplay("UseCueDuration", "Use Cue Duration", false)]
    [DoubleFieldDisplay("CueDuration", "Cue Duration", 3, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTime", "Response Time", 30, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("PracticeResponseHighlightTime", "Practice Response Highlight Time", 0.5, 0, double.MaxValue, "s")]
    [IntFieldDisplay("AssessmentTimer", "Assessment Timer", 180, 0, int.MaxValue, "s")]
    [DoubleFieldDisplay("FeedbackTime", "Feedback Time", 0.5, 0, double.MaxValue, "s")]
    [BoolDisplay("UsingRemedial", "Using Remedial", true)]
    [IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 1, 0, int.MaxValue)]
    [IntFieldDisplay("NumPracticeTrials", "Practice Trials", 6, 0, int.MaxValue)]
    [IntFieldDisplay("NumAssessmentTrials", "Assessment Trials Per Block", 21, 0, int.MaxValue)]
    [BoolDisplay("RandomSetFirst", "Random Set First", true)]
    [IntFieldDisplay("BlockSampleCountPerNumberSet", "Block Sample Count Per Number Set", 1, 0, int.MaxValue)]
    [EnumDropdownDisplay("FixedDataset", "Dataset", 0, "GetFixedDataset")]
    [BoolDisplay("QMDataset", "QM Dataset", true)]
    [BoolDisplay("WJDataset", "WJ Dataset", false)]
    [BoolDisplay("AdditionDataset", "Addition", true)]
    [BoolDisplay("SubtractionDataset", "Subtraction", false)]
    [BoolDisplay("MultiplicationDataset", "Multiplication", false)]
    [BoolDisplay("DivisionDataset", "Division", false)]
    [BoolDisplay("AllOperationsDataset", "All Operations", false)]
    [BoolDisplay("RandomFixedDataset", "Random Order", true)]
    [IntFieldDisplay("NumberSet", "Number Set", 1, 0, int.MaxValue)]
    [DoubleFieldDisplay("DurationPerSet", "Duration Per Set", 180, 0, double.MaxValue, "s")]
    [EnumDropdownDisplay("KeypadType", "Keypad Side", 1, "GetKeypadType")]
    [BoolDisplay("PresentKeypadTypePicker", "Ask For The Keypad Hand", false)]
    [BoolDisplay("ShowTimer", "Show Timer", true)]
    public class EFMatFluencyTaskStageInfo : GeneralBatteryStageInfo
    {
        /// <summary>
        /// The type caption is fixed; DisplayText and DisplayName return the inherited StageLabel.
        /// </summary>
        public override string DisplayStageTypeText => "EFMat Fluency Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        /// <summary>
        /// The dropdown defaults to value 0 and offers the first four SkinType choices through
        /// GetSkinType.
        /// </summary>
        [DisplayInputField("SkinType")] public SkinType SkinType { get; set; }
        /// <summary>
        /// TaskOnly, TutorialMode and EnableTutorial default to false, while practice, remedial and
        /// assessment default to true.
        /// </summary>
        [DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
        [DisplayInputField("TutorialMode")] public bool TutorialMode { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
        [DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
        /// <summary>
        /// This switch defaults to true, so the 1 s StimPrepDuration default is switched on for a
        /// new stage.
        /// </summary>
        [DisplayInputField("UseStimPrepDuration")] public bool UseStimPrepDuration { get; set; }
        [DisplayInputField("StimPrepDuration")] public double StimPrepDuration { get; set; }
        /// <summary>
        /// This switch defaults to false, while CueDuration still holds its 3 s default.
        /// </summary>
        [DisplayInputField("UseCueDuration")] public bool UseCueDuration { get; set; }
        [DisplayInputField("CueDuration")] public double CueDuration { get; set; }
        /// <summary>
        /// The response limit defaults to 30 s; the practice highlight and feedback times each
        /// default to 0.5 s.
        /// </summary>
        [DisplayInputField("ResponseTime")] public double ResponseTime { get; set; }
        [DisplayInputField("PracticeResponseHighlightTime")] public double PracticeResponseHighlightTime { get; set; }
        /// <summary>
        /// Unlike the other times, this is an int, so only whole seconds can be set. It defaults to
        /// 180 s.
        /// </summary>
        [DisplayInputField("AssessmentTimer")] public int AssessmentTimer { get; set; }
        [DisplayInputField("FeedbackTime")] public double FeedbackTime { get; set; }
        /// <summary>
        /// UsingRemedial (default true) is separate from EnableRemedial. PracticeErrorsForRemedial
        /// defaults to 1 with a floor of 0.
        /// </summary>
        [DisplayInputField("UsingRemedial")] public bool UsingRemedial { get; set; }
        [DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }
        /// <summary>
        /// Defaults are 6 practice trials and 21 assessment trials per block, each bounded below by
        /// 0.
        /// </summary>
        [DisplayInputField("NumPracticeTrials")] public int NumPracticeTrials { get; set; }
        [DisplayInputField("NumAssessmentTrials")] public int NumAssessmentTrials { get; set; }
        /// <summary>
        /// RandomSetFirst defaults to true and BlockSampleCountPerNumberSet defaults to 1.
        /// </summary>
        [DisplayInputField("RandomSetFirst")] public bool RandomSetFirst { get; set; }
        [DisplayInputField("BlockSampleCountPerNumberSet")] public int BlockSampleCountPerNumberSet { get; set; }
        /// <summary>
        /// The enum choice defaults to value 0. The dataset booleans below describe the dataset
        /// too, and this class does not reconcile them with it.
        /// </summary>
        [DisplayInputField("FixedDataset")] public EFMatFluencyTaskConfig.FluencyDatasetList FixedDataset { get; set; }
        /// <summary>
        /// By default QM is on and WJ is off; nothing here prevents both or neither from being set.
        /// </summary>
        [DisplayInputField("QMDataset")] public bool QMDataset { get; set; }
        [DisplayInputField("WJDataset")] public bool WJDataset { get; set; }
        /// <summary>
        /// Only Addition is on by default. AllOperationsDataset is its own flag and does not change
        /// the four operation flags in this class.
        /// </summary>
        [DisplayInputField("AdditionDataset")] public bool AdditionDataset { get; set; }
        [DisplayInputField("SubtractionDataset")] public bool SubtractionDataset { get; set; }
        [DisplayInputField("MultiplicationDataset")] public bool MultiplicationDataset { get; set; }
        [DisplayInputField("DivisionDataset")] public bool DivisionDataset { get; set; }
        [DisplayInputField("AllOperationsDataset")] public bool AllOperationsDataset { get; set; }
        /// <summary>
        /// Defaults to true.
        /// </summary>
        [DisplayInputField("RandomFixedDataset")] public bool RandomFixedDataset { get; set; }
        /// <summary>
        /// NumberSet defaults to 1. DurationPerSet defaults to 180 s, the same figure as the
        /// AssessmentTimer default but held as a double.
        /// </summary>
        [DisplayInputField("NumberSet")] public int NumberSet { get; set; }
        [DisplayInputField("DurationPerSet")] public double DurationPerSet { get; set; }
        /// <summary>
        /// The keypad side defaults to enum value 1. PresentKeypadTypePicker defaults to false and
        /// ShowTimer to true.
        /// </summary>
        [DisplayInputField("KeypadType")] public EFMatFluencyTaskConfig.KeypadType KeypadType { get; set; }
        [DisplayInputField("PresentKeypadTypePicker")] public bool PresentKeypadTypePicker { get; set; }
        [DisplayInputField("ShowTimer")] public bool ShowTimer { get; set; }

        /// <summary>
        /// Shown under its own group title. AppendSelection lists only MuriFeedbackSettings, so
        /// that is the only type the editor offers here.
        /// </summary>
        [PropertyGroupTitle("Feedback Settings", "")]
        [AppendSelection(typeof(MuriFeedbackSettings))]
        public MuriFeedbackSettings FeedbackSettings { get; set; }

        /// <summary>
        /// Named by string in the SkinType attribute. As in EFMatCorsiTaskStageInfo, it keeps only
        /// the first four SkinType choices.
        /// </summary>
        public static List<ValueNamePair> GetSkinType() => EnumChoices<SkinType>().Take(4).ToList();
        /// <summary>
        /// Offers every FluencyDatasetList value untrimmed; renaming it breaks the string reference
        /// in the FixedDataset attribute.
        /// </summary>
        public static List<ValueNamePair> GetFixedDataset() => EnumChoices<EFMatFluencyTaskConfig.FluencyDatasetList>();
        /// <summary>
        /// Offers every KeypadType value untrimmed, and is linked by name from the KeypadType
        /// attribute.
        /// </summary>
        public static List<ValueNamePair> GetKeypadType() => EnumChoices<EFMatFluencyTaskConfig.KeypadType>();
    }
}

/*
 * Holds the settings of one number-line stage. Each property is tied by its DisplayInputField key
 * to the class-level display attribute with the same key, which supplies the field's label,
 * default and allowed range. The static Get* methods at the end supply the choices for the three
 * enum dropdowns. The class has no state beyond these properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using EFMatNumberLine;

namespace Stimuli
{
    /// <summary>
    /// EFMat number-line stage, started through MenuManager.InitiateEFMatNumberLineTask: phases, the
    /// number set, a submit button, timing (s) and the remedial threshold. EFMatNumberLineTaskController
    /// runs it.
    /// </summary>
    [PropertyChoiceTitle("EFMat Number Line Task", "EFMatNumberLineTask")]
    [PropertyChoiceInfo("EFMat Number Line Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "EFMat Number Line Task")]
    [EnumDropdownDisplay("SkinType", "Skin", 0, "GetSkinType")]
    [EnumDropdownDisplay("TaskOnlyType", "Task Only", 0, "GetTaskOnlyType")]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", true)]
    [BoolDisplay("IncludeFeedbackTimeInReactionTime", "Include Feedback Time In Reaction Time", false)]
    [EnumDropdownDisplay("NumberType", "Number Set", 0, "GetNumberType")]
    [BoolDisplay("UseSubmitButton", "Use Submit Button", false)]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 15, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("HighlightTime", "Highlight Time", 0.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("MarkDisplayTime", "Mark Display Time", 2, 0, double.MaxValue, "s")]
    [BoolDisplay("UsingRemedial", "Using Remedial", true)]
    [IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 1, 0, int.MaxValue)]
    public class EFMatNumberLineTaskStageInfo : GeneralBatteryStageInfo
    {
        /// <summary>
        /// The fixed type name shown for every stage of this class, whatever its label.
        /// </summary>
        public override string DisplayStageTypeText => "EFMat Number Line Task";
        /// <summary>
        /// Both DisplayText and DisplayName echo StageLabel, whose default text comes from the
        /// StringFieldDisplay attribute above.
        /// </summary>
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        /// <summary>
        /// The key string must match the EnumDropdownDisplay key "SkinType" exactly; renaming only
        /// one side unties the field from its label, its default of 0 and its choice list.
        /// </summary>
        [DisplayInputField("SkinType")] public SkinType SkinType { get; set; }
        [DisplayInputField("TaskOnlyType")] public EFMatNumberLineTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
        [DisplayInputField("IncludeFeedbackTimeInReactionTime")] public bool IncludeFeedbackTimeInReactionTime { get; set; }
        [DisplayInputField("NumberType")] public EFMatNumberLineDatasetItem.NumberSetLabel NumberType { get; set; }
        [DisplayInputField("UseSubmitButton")] public bool UseSubmitButton { get; set; }
        /// <summary>
        /// These timings are in seconds and may be 0 or more: ResponseTimeoutTime defaults to 15,
        /// HighlightTime to 0.5 and MarkDisplayTime to 2.
        /// </summary>
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
        [DisplayInputField("HighlightTime")] public double HighlightTime { get; set; }
        [DisplayInputField("MarkDisplayTime")] public double MarkDisplayTime { get; set; }
        /// <summary>
        /// UsingRemedial and EnableRemedial are separate editor entries, and both default to true.
        /// </summary>
        [DisplayInputField("UsingRemedial")] public bool UsingRemedial { get; set; }
        /// <summary>
        /// A non-negative error count that defaults to 1.
        /// </summary>
        [DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }

        /// <summary>
        /// Enum.GetValues lists values by underlying value, so Take(4) offers only the four lowest
        /// SkinType values, or all of them if there are fewer; any later skin can't be picked here.
        /// </summary>
        public static List<ValueNamePair> GetSkinType() => EnumChoices<SkinType>().Take(4).ToList();
        public static List<ValueNamePair> GetTaskOnlyType() => EnumChoices<EFMatNumberLineTaskConfig.TaskOnlyType>();
        /// <summary>
        /// Lists every NumberSetLabel value, and the dropdown attribute preselects 0.
        /// </summary>
        public static List<ValueNamePair> GetNumberType() => EnumChoices<EFMatNumberLineDatasetItem.NumberSetLabel>();
    }
}

/*
 * Stage settings for the multiple-object-tracking task. Each property is bound by key to a display
 * attribute on the class that gives its label, default, minimum and unit. Three plug-in algorithms
 * are picked from listed types: the random deviation of motion, the difficulty progression and an
 * extra termination rule. Two static methods feed the enum dropdowns and are named by strings in
 * the EnumDropdownDisplay attributes, so those strings must stay equal to the method names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.RandomDeviationAlgorithm;
using Mot;
using TaskCore;

namespace Stimuli
{
    /// <summary>
    /// Multiple-object-tracking stage, started through MenuManager.InitiateMotTask: phases, dots and
    /// their motion, timing (s), sizes, the difficulty algorithm and targets per block. MotTaskController
    /// runs it.
    /// </summary>
    [PropertyChoiceTitle("MOT Task", "MotTask")]
    [PropertyChoiceInfo("MOT Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "MOT Task")]
    [EnumDropdownDisplay("SkinType", "Skin", 0, "GetSkinType")]
    [EnumDropdownDisplay("TaskOnlyType", "Task Only", 0, "GetTaskOnlyType")]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", true)]
    [IntFieldDisplay("NumberOfDots", "Number Of Dots", 16, 0, int.MaxValue)]
    [DoubleFieldDisplay("CueingTime", "Cueing Time", 2, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("TrackingTime", "Tracking Time", 2, 0, double.MaxValue, "s")]
    [StringFieldDisplay("StimulsSetKey", "Stimulus Set Key", "example")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 15, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("FeedbackTime", "Feedback Time", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("DotVelocity", "Dot Velocity", 5, 0, double.MaxValue, "deg/s")]
    [DoubleFieldDisplay("CircularFieldRadius", "Circular Field Radius", 10, 0, double.MaxValue, "deg")]
    [DoubleFieldDisplay("DotRadius", "Dot Radius", 0.4, 0, double.MaxValue, "deg")]
    [DoubleFieldDisplay("ViewingDistance", "Viewing Distance", 40, 0, double.MaxValue, "cm")]
    [DoubleFieldDisplay("DeviceHeight", "Device Height", 5.633803, 0, double.MaxValue, "cm")]
    [DoubleFieldDisplay("DeviceWidth", "Device Width", 9.389671, 0, double.MaxValue, "cm")]
    [DoubleFieldDisplay("FixationDistance", "Fixation Distance", 2, 0, double.MaxValue, "deg")]
    [DoubleFieldDisplay("DotsDistance", "Dots Distance", 1.5, 0, double.MaxValue, "deg")]
    [BoolDisplay("CircleFitsScreenSize", "Circle Fits Screen Size", false)]
    [DoubleFieldDisplay("CircleResizePadding", "Circle Resize Padding", 0, 0, double.MaxValue, "")]
    [IntFieldDisplay("TargetsPerBlock", "Targets Per Block", 5, 0, int.MaxValue)]
    [IntFieldDisplay("NonTargetsPerBlock", "Non-Targets Per Block", 5, 0, int.MaxValue)]
    public class MotTaskStageInfo : GeneralBatteryStageInfo
    {
        /// <summary>
        /// Only the type text is fixed; the list text and name follow StageLabel.
        /// </summary>
        public override string DisplayStageTypeText => "MOT Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        /// <summary>
        /// The dropdown offers only the first four SkinType values (see GetSkinType) and starts at
        /// index 0.
        /// </summary>
        [DisplayInputField("SkinType")] public SkinType SkinType { get; set; }
        /// <summary>
        /// Its dropdown lists every value of MotTaskConfig's nested enum.
        /// </summary>
        [DisplayInputField("TaskOnlyType")] public MotTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
        /// <summary>
        /// Defaults to 16 dots; the minimum of 0 also allows none.
        /// </summary>
        [DisplayInputField("NumberOfDots")] public int NumberOfDots { get; set; }
        [DisplayInputField("CueingTime")] public double CueingTime { get; set; }
        [DisplayInputField("TrackingTime")] public double TrackingTime { get; set; }
        /// <summary>
        /// Bound by the key "StimulsSetKey", which must match the attribute's key character for
        /// character; the editor shows it as "Stimulus Set Key" with default "example".
        /// </summary>
        [DisplayInputField("StimulsSetKey")] public string StimulsSetKey { get; set; }
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
        [DisplayInputField("FeedbackTime")] public double FeedbackTime { get; set; }
        /// <summary>
        /// Speeds and sizes in this group are in degrees (deg/s, deg), while the viewing distance
        /// and device dimensions are in centimetres.
        /// </summary>
        [DisplayInputField("DotVelocity")] public double DotVelocity { get; set; }
        [DisplayInputField("CircularFieldRadius")] public double CircularFieldRadius { get; set; }
        [DisplayInputField("DotRadius")] public double DotRadius { get; set; }
        [DisplayInputField("ViewingDistance")] public double ViewingDistance { get; set; }
        /// <summary>
        /// The default device is 9.389671 cm wide and 5.633803 cm high, a 5:3 ratio (5.633803 × 5 /
        /// 3 ≈ 9.389672).
        /// </summary>
        [DisplayInputField("DeviceHeight")] public double DeviceHeight { get; set; }
        [DisplayInputField("DeviceWidth")] public double DeviceWidth { get; set; }
        [DisplayInputField("FixationDistance")] public double FixationDistance { get; set; }
        [DisplayInputField("DotsDistance")] public double DotsDistance { get; set; }
        /// <summary>
        /// Off by default; the padding beside it has no unit and defaults to 0.
        /// </summary>
        [DisplayInputField("CircleFitsScreenSize")] public bool CircleFitsScreenSize { get; set; }
        [DisplayInputField("CircleResizePadding")] public double CircleResizePadding { get; set; }
        /// <summary>
        /// Targets and non-targets per block both default to 5, with a minimum of 0.
        /// </summary>
        [DisplayInputField("TargetsPerBlock")] public int TargetsPerBlock { get; set; }
        [DisplayInputField("NonTargetsPerBlock")] public int NonTargetsPerBlock { get; set; }
        
        /// <summary>
        /// Offers only MotLinearRandomDeviation, whose defaults are a deviation chance of 0.4 (in 0
        /// to 1) and a maximum deviation of 0.2.
        /// </summary>
        [AppendSelection(typeof(MotLinearRandomDeviation))]
        public IRandomDeviationAlgorithm RandomDeviationAlgorithm { get; set; }
        
        /// <summary>
        /// Offers only MotFixedAlgorithm, whose default list "2, 3, 4, 5, 6, 7, 8, 9, 10" names
        /// nine levels.
        /// </summary>
        [AppendSelection(typeof(MotFixedAlgorithm))]
        public IAdaptiveDifficultyAlgorithm Algorithm { get; set; }
        
        /// <summary>
        /// The only choice offered is DifficultyAlgorithmNoAdditionalTermination.
        /// </summary>
        [AppendSelection(typeof(DifficultyAlgorithmNoAdditionalTermination))]
        public IDifficultyAlgorithmAdditionalTermination AdditionalTermination { get; set; }

        /// <summary>
        /// Take(4) keeps the first four pairs that EnumChoices returns, in order, so any SkinType
        /// member after the fourth never appears; with fewer members, all of them are kept.
        /// </summary>
        public static List<ValueNamePair> GetSkinType() => EnumChoices<SkinType>().Take(4).ToList();
        /// <summary>
        /// Unfiltered: every choice EnumChoices returns for TaskOnlyType.
        /// </summary>
        public static List<ValueNamePair> GetTaskOnlyType() => EnumChoices<MotTaskConfig.TaskOnlyType>();
    }
}

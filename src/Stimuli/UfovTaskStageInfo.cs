/*
 * Holds a UFOV stage's settings as fields that the parameter editor shows and stores. Each plain
 * property is tied by its DisplayInputField key to the class attribute with the same key, which
 * gives its label, default, range and unit. The three durations are value sources, while the
 * algorithm and the extra termination are chosen property groups. The two static methods supply
 * the dropdown choices that the enum attributes name by string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ValueSource;
using BGC.Parameters;
using TaskCore;
using Ufov;

namespace Stimuli
{
    /// <summary>
    /// UFOV stage, started through MenuManager.InitiateUfovTask. Picks the rounds (practice, remedial,
    /// assessment, or one task-only choice), the stimulus set, the response and feedback times (s),
    /// the fixation, mask and presentation durations (ms, value sources that may follow the
    /// algorithm), the sizes (degrees, with the viewing distance and device size in cm), the button
    /// opacities and the assessment's difficulty algorithm.
    /// </summary>
    [PropertyChoiceTitle("UFOV Task", "UfovTask")]
    [PropertyChoiceInfo("UFOV Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "UFOV Task")]
    [EnumDropdownDisplay("SkinType", "Skin", 0, "GetSkinType")]
    [EnumDropdownDisplay("TaskOnlyType", "Task Only", 0, "GetTaskOnlyType")]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableStarPractice", "Enable Star Practice", true)]
    [BoolDisplay("EnableFacePractice", "Enable Face Practice", true)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", true)]
    [StringFieldDisplay("StimulsSetKey", "Stimulus Set Key", "example")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 15, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("TimedOutFeedbackTime", "Timed Out Feedback Time", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("FeedbackTime", "Feedback Time", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("CircularFieldRadius", "Circular Field Radius", 10, 0, double.MaxValue, "deg")]
    [BoolDisplay("CircleFitsScreenSize", "Circle Fits Screen Size", false)]
    [DoubleFieldDisplay("CircleResizePadding", "Circle Resize Padding", 0, 0, double.MaxValue)]
    [DoubleFieldDisplay("TargetSize", "Target Size", 1, 0, double.MaxValue, "deg")]
    [DoubleFieldDisplay("DistractorSize", "Distractor Size", 1, 0, double.MaxValue, "deg")]
    [DoubleFieldDisplay("CentralStimulusSize", "Central Stimulus Size", 1, 0, double.MaxValue, "deg")]
    [DoubleFieldDisplay("Distractor1Eccentricity", "Distractor 1 Eccentricity", 3, 0, double.MaxValue, "deg")]
    [DoubleFieldDisplay("Distractor2Eccentricity", "Distractor 2 Eccentricity", 5, 0, double.MaxValue, "deg")]
    [DoubleFieldDisplay("Distractor3Eccentricity", "Distractor 3 Eccentricity", 7, 0, double.MaxValue, "deg")]
    [DoubleFieldDisplay("ViewingDistance", "Viewing Distance", 40, 0, double.MaxValue, "cm")]
    [DoubleFieldDisplay("DeviceHeight", "Device Height", 5.633803, 0, double.MaxValue, "cm")]
    [DoubleFieldDisplay("DeviceWidth", "Device Width", 9.389671, 0, double.MaxValue, "cm")]
    [DoubleFieldDisplay("EnabledButtonOpacity", "Enabled Button Opacity", 1, 0, 1)]
    [DoubleFieldDisplay("DisabledButtonOpacity", "Disabled Button Opacity", 0.25, 0, 1)]
    public class UfovTaskStageInfo : GeneralBatteryStageInfo
    {
        // Lists show this fixed type name, while both display texts below use the stage's own
        // label, so two UFOV stages are told apart only by label.
        public override string DisplayStageTypeText => "UFOV Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        // Its dropdown offers only what GetSkinType returns, which is the first four SkinType
        // choices.
        [DisplayInputField("SkinType")] public SkinType SkinType { get; set; }
        // Its choices come from GetTaskOnlyType, which offers every value of the enum.
        [DisplayInputField("TaskOnlyType")] public UfovTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
        // All four Enable flags default to true in the editor.
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableStarPractice")] public bool EnableStarPractice { get; set; }
        [DisplayInputField("EnableFacePractice")] public bool EnableFacePractice { get; set; }
        [DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
        // This key string must match the attribute's StimulsSetKey exactly as spelled; the default
        // set key is "example".
        [DisplayInputField("StimulsSetKey")] public string StimulsSetKey { get; set; }
        // The times below are in seconds: by default a 15 s response limit, then 1 s of timed-out
        // feedback or normal feedback; none may go below 0.
        [DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
        [DisplayInputField("TimedOutFeedbackTime")] public double TimedOutFeedbackTime { get; set; }
        [DisplayInputField("FeedbackTime")] public double FeedbackTime { get; set; }
        // Sizes and eccentricities are in degrees; the default field radius of 10 is wider than
        // the largest default eccentricity, which is 7.
        [DisplayInputField("CircularFieldRadius")] public double CircularFieldRadius { get; set; }
        // Off by default; CircleResizePadding below has no unit and a lower bound of 0.
        [DisplayInputField("CircleFitsScreenSize")] public bool CircleFitsScreenSize { get; set; }
        [DisplayInputField("CircleResizePadding")] public double CircleResizePadding { get; set; }
        [DisplayInputField("TargetSize")] public double TargetSize { get; set; }
        [DisplayInputField("DistractorSize")] public double DistractorSize { get; set; }
        [DisplayInputField("CentralStimulusSize")] public double CentralStimulusSize { get; set; }
        // The default eccentricities rise 3, 5 and 7 degrees from distractor 1 to distractor 3;
        // nothing here enforces that order.
        [DisplayInputField("Distractor1Eccentricity")] public double Distractor1Eccentricity { get; set; }
        [DisplayInputField("Distractor2Eccentricity")] public double Distractor2Eccentricity { get; set; }
        [DisplayInputField("Distractor3Eccentricity")] public double Distractor3Eccentricity { get; set; }
        // The viewing distance defaults to 40 cm; the default device is 9.389671 cm wide by
        // 5.633803 cm high, a width-to-height ratio of about 1.667, that is 5:3.
        [DisplayInputField("ViewingDistance")] public double ViewingDistance { get; set; }
        [DisplayInputField("DeviceHeight")] public double DeviceHeight { get; set; }
        [DisplayInputField("DeviceWidth")] public double DeviceWidth { get; set; }
        // Opacities are limited to the range 0 through 1; by default enabled buttons are fully
        // opaque and disabled ones are at 0.25.
        [DisplayInputField("EnabledButtonOpacity")] public double EnabledButtonOpacity { get; set; }
        [DisplayInputField("DisabledButtonOpacity")] public double DisabledButtonOpacity { get; set; }

        // Defaults to 500 ms; the mask and presentation durations below default to 320 ms and 100
        // ms.
        [PropertyGroupTitle("Fixation Duration (ms)", "FixationDuration")]
        [ValueSourceSelection(500)]
        public IValueSource FixationDuration { get; set; }

        [PropertyGroupTitle("Mask Duration (ms)", "MaskDuration")]
        [ValueSourceSelection(320)]
        public IValueSource MaskDuration { get; set; }

        [PropertyGroupTitle("Presentation Duration (ms)", "PresentationDuration")]
        [ValueSourceSelection(100)]
        public IValueSource PresentationDuration { get; set; }

        /// <summary>
        /// Drives the assessment: trials go on until it is done.
        /// </summary>
        [AppendSelection(typeof(UfovFixedAlgorithm))]
        public IAdaptiveDifficultyAlgorithm Algorithm { get; set; }

        // The offered choice, DifficultyAlgorithmNoAdditionalTermination, returns false for every
        // trial count, so with it only Algorithm ends the run.
        [AppendSelection(typeof(DifficultyAlgorithmNoAdditionalTermination))]
        public IDifficultyAlgorithmAdditionalTermination AdditionalTermination { get; set; }

        // Take(4) keeps the first four choices in the order EnumChoices returns them, so any later
        // SkinType values cannot be picked.
        public static List<ValueNamePair> GetSkinType() => EnumChoices<SkinType>().Take(4).ToList();

        public static List<ValueNamePair> GetTaskOnlyType() => EnumChoices<UfovTaskConfig.TaskOnlyType>();
    }
}

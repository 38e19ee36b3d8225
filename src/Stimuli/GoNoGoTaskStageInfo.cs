/*
 * Describes one GoNoGo task stage as a set of editable settings. Class attributes declare each
 * scalar field's key, label, default and bounds, and properties bind to those keys through
 * DisplayInputField. AppendSelection lists the concrete types an editor may pick for object-valued
 * settings, such as the difficulty algorithms, termination rules and session timer. The enum
 * dropdowns get their choice lists from the public static methods named in the EnumDropdownDisplay
 * attributes; most of those lists are built by reflecting over the enum. The display name and
 * display text both return the inherited StageLabel, so the label field decides how the stage is
 * listed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BGC.Parameters;
using Downloadable;

using Algorithm;
using Algorithm.ItemSelector;
using Algorithm.AdaptiveDifficultyAlgorithm;
using CoreSessionTimer;
using NewMuri;
using GoNoGo;

#nullable enable

namespace Stimuli
{
    // Each EnumDropdownDisplay names its choice provider as a string, such as
    // "GoNoGoButtonLayoutChoices" or "GetSkinType", which matches a static method below by name.
    // Renaming one of those methods means changing the string as well.
    [PropertyChoiceTitle("GoNoGo Task", "GoNoGoTask", ChoiceRenderingModifier.None)]
    [PropertyChoiceInfo("GoNoGo Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "GoNoGo Task")]
    [StringFieldDisplay("DatasetId", "Dataset ID", "default")]
    [IntFieldDisplay("NumTrials", "Number of Collectible Trials", 20, 1, Int32.MaxValue, "")]
    [BoolDisplay("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]
    [StringFieldDisplay("NumLanesDifficulties", "Num Lanes by Difficulty", "1, 2, 2, 3, 3, 4, 4, 5")]
    [StringFieldDisplay("NumDirsDifficulties", "Num Moves by Difficulty", "0, 1, 1, 2, 2, 3")]
    [BoolDisplay("RandomizeNumDirs", "Randomize Num Moves", false)]
    [StringFieldDisplay("NumDirsDifficultiesMin", "Min Num Moves by Difficulty (if randomizing)", "")]
    [DoubleFieldDisplay("MinNavResponseDuration", "Nav Trial Response Duration at Difficulty 1", 9.0, 0.01, Double.MaxValue, "s")]
    [DoubleFieldDisplay("MaxNavResponseDuration", "Nav Trial Response Duration at Max Difficulty", 4.0, 0.01, Double.MaxValue, "s")]
    [DoubleFieldDisplay("MinNavInterval", "Interval Between Nav Trials at Difficulty 1", 7.0, 0.01, Double.MaxValue, "s")]
    [DoubleFieldDisplay("MaxNavInterval", "Interval Between Nav Trials at Max Difficulty", 3.0, 0.01, Double.MaxValue, "s")]
    [DoubleFieldDisplay("FirstNavTimeOffset", "First Nav Trial Time", 0.0f, Double.MinValue, Double.MaxValue, "s")]
    [EnumDropdownDisplay("GoNoGoButtonLayout", "GoNoGo Button Layout", 0, "GoNoGoButtonLayoutChoices")]
    [BoolDisplay("HideNavButtons","Hide Navigation Buttons", false)]
    [EnumDropdownDisplay("NavButtonLayout", "Navigation Button Layout", 0, "NavButtonLayoutChoices")]
    [EnumDropdownDisplay("NavInputMethod", "Navigation Input Method", 0, "NavInputMethodChoices")]
    [BoolDisplay("AllowOppositeNavDirections","Allow Opposing Directions Within Navigation Stimuli Wave", false)]
    [BoolDisplay("AllowMultipleUpDown", "Allow Multiples Up/Down Directions Per Navigation Stimuli Wave", false)]
    [BoolDisplay("ShowPerStimuliTimerBar", "Show Per Stimuli Timer Bar", false)]
    [DoubleFieldDisplay("CollectibleStimulusOffset", "Collectible Stimulus Position Offset", 0.05, -0.5, 0.5, "")]
    [DoubleFieldDisplay("CollectibleStimulusPadding", "Collectible Stimulus Position Padding", 0.04, 0.0, 0.5, "")]
    [EnumDropdownDisplay("DifficultyClass", "Difficulty (for scoring)", 0, "DifficultyChoices")]
    [BoolDisplay("SaveAlgorithmState", "Save Algorithm States", false)]
    [StringFieldDisplay("NumLanesAlgorithmStateKey", "Num Lanes Algorithm Save State Key", "")]
    [StringFieldDisplay("NumDirsAlgorithmStateKey", "Num Moves Algorithm Save State Key", "")]
    [StringFieldDisplay("NavResponseDurationAlgorithmStateKey", "Nav Response Duration Algorithm Save State Key", "")]
    [StringFieldDisplay("NavIntervalAlgorithmStateKey", "Nav Interval Algorithm Save State Key", "")]
    [StringFieldDisplay("DiscriminabilityDifficultyAlgorithmStateKey", "Discriminability Difficulty Algorithm Save State Key", "")]
    [StringFieldDisplay("AlgorithmStateKey", "Saved Algorithm State Key", "")]
    [StringFieldDisplay("ResponseWindowAlgorithmStateKey", "Response Window Algorithm State Key", "")]
    [BoolDisplay("ResetAlgorithmState", "Reset Previously Saved Algorithm States", false)]
    [StringFieldDisplay("PracticeMedianResponseTimeOutput", "Practice Median Response Time Output", "")]
    [BoolDisplay("ShowSessionDebug", "Debug: Show Session Time", false)]
    [DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", 1.5, 0.0, Double.MaxValue, "s")]
    [BoolDisplay("EnablePractice", "Enable Practice", false)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", false)]
    [IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 1, Int32.MinValue, Int32.MaxValue, "")]
    [EnumDropdownDisplay("SkinType", "Skin", 0, "GetSkinType")]

    public class GoNoGoTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "GoNoGo Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        [DisplayPropertyGroupInline("TrialDataUrl", "Trial Data JSON (for testing only)")]
        public DownloadableJsonFile TrialDataOverride { get; set; }

        [DisplayInputField("DatasetId")]
        public string DatasetId { get; set; }

        // Only GoNoGoTaskParameters and SimpleRTTaskParameters can be chosen here.
        [AppendSelection(typeof(GoNoGoTaskParameters), typeof(SimpleRTTaskParameters))]
        [PropertyGroupTitle("Task Parameters", "")]
        public ITaskParameters TaskParameters { get; set; }

        // Five selector types are offered for choosing which trial data item comes next.
        [AppendSelection(typeof(InOrderItemSelector), typeof(ReverseOrderItemSelector), typeof(PingPongItemSelector), typeof(RandomWithReplacementItemSelector), typeof(RandomWithoutReplacementItemSelector))]
        [PropertyGroupTitle("Trial Data Selection", "")]
        public IItemSelector ItemSelector { get; set; }


        [DisplayInputField("TutorialMode")]
        public bool TutorialMode { get; set; }

        // Every difficulty algorithm picker offers the same five GoNoGo wrappers. Here the
        // property is typed as plain IAdaptiveDifficultyAlgorithm, so the max-difficulty member is
        // not required for lanes.
        [PropertyGroupTitle("Num Lanes Algorithm", "")]
        [AppendSelection(typeof(GoNoGoFixedDifficultyAlgorithm), typeof(GoNoGoStandardDifficultyProgressionMaxErrorsAlgorithm), typeof(GoNoGoSimpleStaircaseDifficultyAlgorithm), typeof(GoNoGoOnlineWeightedAccuracyAlgorithm), typeof(GoNoGoRecencyWeightedAccuracyAlgorithm))]
        public IAdaptiveDifficultyAlgorithm NumLanesAlgorithm { get; set; }

        // Kept as raw comma-separated text, such as the default "1, 2, 2, 3, 3, 4, 4, 5". This
        // class neither parses nor checks it.
        [DisplayInputField("NumLanesDifficulties")]
        public string NumLanesDifficulties { get; set; }

        [PropertyGroupTitle("Num Moves Algorithm", "")]
        [AppendSelection(typeof(GoNoGoFixedDifficultyAlgorithm), typeof(GoNoGoStandardDifficultyProgressionMaxErrorsAlgorithm), typeof(GoNoGoSimpleStaircaseDifficultyAlgorithm), typeof(GoNoGoOnlineWeightedAccuracyAlgorithm), typeof(GoNoGoRecencyWeightedAccuracyAlgorithm))]
        public IAdaptiveDifficultyAlgorithm NumDirsAlgorithm { get; set; }

        [DisplayInputField("NumDirsDifficulties")]
        public string NumDirsDifficulties { get; set; }

        // Pairs with NumDirsDifficultiesMin, whose label says that list applies only when
        // randomizing.
        [DisplayInputField("RandomizeNumDirs")]
        public bool RandomizeNumDirs { get; set; }

        [DisplayInputField("NumDirsDifficultiesMin")]
        public string NumDirsDifficultiesMin { get; set; }

        // Unlike the lane and move pickers, this one is typed as the max-difficulty interface, so
        // the algorithm's MaximumDifficulty is available next to the Min and Max durations below.
        // Every offered type implements that interface.
        [PropertyGroupTitle("Nav Response Duration Algorithm", "")]
        [AppendSelection(typeof(GoNoGoFixedDifficultyAlgorithm), typeof(GoNoGoStandardDifficultyProgressionMaxErrorsAlgorithm), typeof(GoNoGoSimpleStaircaseDifficultyAlgorithm), typeof(GoNoGoOnlineWeightedAccuracyAlgorithm), typeof(GoNoGoRecencyWeightedAccuracyAlgorithm))]
        public IAdaptiveDifficultyAlgorithmWithMaxDifficulty NavResponseDurationAlgorithm { get; set; }
        
        // The defaults are 9 s for MinNavResponseDuration and 4 s for MaxNavResponseDuration, so
        // the Min value is the larger one. Their labels tie Min to difficulty 1 and Max to the
        // maximum difficulty.
        [DisplayInputField("MinNavResponseDuration")]
        public double MinNavResponseDuration { get; set; }
        [DisplayInputField("MaxNavResponseDuration")]
        public double MaxNavResponseDuration { get; set; }

        [PropertyGroupTitle("Nav Trial Interval Algorithm", "")]
        [AppendSelection(typeof(GoNoGoFixedDifficultyAlgorithm), typeof(GoNoGoStandardDifficultyProgressionMaxErrorsAlgorithm), typeof(GoNoGoSimpleStaircaseDifficultyAlgorithm), typeof(GoNoGoOnlineWeightedAccuracyAlgorithm), typeof(GoNoGoRecencyWeightedAccuracyAlgorithm))]
        public IAdaptiveDifficultyAlgorithmWithMaxDifficulty NavIntervalAlgorithm { get; set; }
        // Follows the same pattern: MinNavInterval defaults to 7 s for difficulty 1 and
        // MaxNavInterval to 3 s for the maximum difficulty.
        [DisplayInputField("MinNavInterval")]
        public double MinNavInterval { get; set; }
        [DisplayInputField("MaxNavInterval")]
        public double MaxNavInterval { get; set; }


        [PropertyGroupTitle("Discriminability Difficulty Algorithm", "")]
        [AppendSelection(typeof(GoNoGoFixedDifficultyAlgorithm), typeof(GoNoGoStandardDifficultyProgressionMaxErrorsAlgorithm), typeof(GoNoGoSimpleStaircaseDifficultyAlgorithm), typeof(GoNoGoOnlineWeightedAccuracyAlgorithm), typeof(GoNoGoRecencyWeightedAccuracyAlgorithm))]
        public IAdaptiveDifficultyAlgorithm DiscriminabilityDifficultyAlgorithm { get; set; }

        // The only selectable type is DiscriminabilityDifficultyConfig itself.
        [PropertyGroupTitle("Discriminability Difficulties", "")]
        [AppendSelection(typeof(DiscriminabilityDifficultyConfig))]
        public DiscriminabilityDifficultyConfig DiscriminabilityDifficultyConfig { get; set; }

        // Only the response-window staircase is offered, which carries MaximumResponseWindow and
        // BaseStepFactor on top of the staircase fields.
        [PropertyGroupTitle("ResponseWindowAlgorithm", "")]
        [AppendSelection(typeof(GoNoGoResponseWindowSimpleStaircaseDifficultyAlgorithm))]
        public IAdaptiveDifficultyAlgorithm ResponseWindowAlgorithm { get; set; }

        // Defaults to 0 s, and its bounds allow negative values down to Double.MinValue.
        [DisplayInputField("FirstNavTimeOffset")]
        public double FirstNavTimeOffset { get; set; }
        [DisplayInputField("GoNoGoButtonLayout")]
        public GoNoGoButtonLayout GoNoGoButtonLayout { get; set; }
        [DisplayInputField("HideNavButtons")]
        public bool HideNavButtons { get; set; }
        [DisplayInputField("NavButtonLayout")]
        public NavButtonLayout NavButtonLayout { get; set; }
        [DisplayInputField("NavInputMethod")]
        public NavInputMethod NavInputMethod { get; set; }
        [DisplayInputField("AllowOppositeNavDirections")]
        public bool AllowOppositeNavDirections { get; set; }
        [DisplayInputField("AllowMultipleUpDown")]
        public bool AllowMultipleUpDown { get; set; }
        [DisplayInputField("ShowPerStimuliTimerBar")]
        public bool ShowPerStimuliTimerBar { get; set; }
        // The offset may be negative (from -0.5 to 0.5, default 0.05), while the padding is
        // limited to 0 to 0.5 (default 0.04).
        [DisplayInputField("CollectibleStimulusOffset")]
        public double CollectibleStimulusOffset { get; set; }
        [DisplayInputField("CollectibleStimulusPadding")]
        public double CollectibleStimulusPadding { get; set; }
        [DisplayInputField("DifficultyClass")]
        public GoNoGoDifficultyClass DifficultyClass { get; set; }
        // The general, collectible and navigation termination rules are set through separate
        // properties. The collectible and navigation ones share the
        // GoNoGoPerformanceTerminationRules type.
        [AppendSelection(typeof(GoNoGo.GoNoGoGeneralTerminationRules))]
        [PropertyGroupTitle("Termination Rules (General)", "")]
        public GoNoGoGeneralTerminationRules TerminationRulesGeneral { get; set; }
        [AppendSelection(typeof(GoNoGo.GoNoGoPerformanceTerminationRules))]
        [PropertyGroupTitle("Termination Rules (Collectibles)", "")]
        public GoNoGoPerformanceTerminationRules TerminationRulesCollectibles { get; set; }
        [AppendSelection(typeof(GoNoGo.GoNoGoPerformanceTerminationRules))]
        [PropertyGroupTitle("Termination Rules (Navigation)", "")]
        public GoNoGoPerformanceTerminationRules TerminationRulesNav { get; set; }
        // One switch, labelled for all algorithm states, sits next to a separate state key string
        // for each algorithm.
        [DisplayInputField("SaveAlgorithmState")]
        public bool SaveAlgorithmState { get; set; }
        [DisplayInputField("NumLanesAlgorithmStateKey")]
        public string NumLanesAlgorithmStateKey { get; set; }
        [DisplayInputField("NumDirsAlgorithmStateKey")]
        public string NumDirsAlgorithmStateKey { get; set; }
        [DisplayInputField("NavResponseDurationAlgorithmStateKey")]
        public string NavResponseDurationAlgorithmStateKey { get; set; }
        [DisplayInputField("NavIntervalAlgorithmStateKey")]
        public string NavIntervalAlgorithmStateKey { get; set; }
        [DisplayInputField("DiscriminabilityDifficultyAlgorithmStateKey")]
        public string DiscriminabilityDifficultyAlgorithmStateKey { get; set; }
        [DisplayInputField("ResponseWindowAlgorithmStateKey")]
        public string ResponseWindowAlgorithmStateKey { get; set; }
        [DisplayInputField("ResetAlgorithmState")]
        public bool ResetAlgorithmState { get; set; }
        // Marked as an output rather than an input. The double holds the value, and the key string
        // beside it is entered through the field declared as PracticeMedianResponseTimeOutput.
        [OutputField("PracticeMedianResponseTimeOutput")]
        public double PracticeMedianResponseTimeOutput { get; set; }
        [DisplayOutputFieldKey("PracticeMedianResponseTimeOutput")]
        public string PracticeMedianResponseTimeOutputKey { get; set; }

        // Either the null properties type or the general one can be chosen for session timing.
        [AppendSelection(typeof(CoreSessionTimer.NullSessionTimedTaskProperties), typeof(CoreSessionTimer.GeneralSessionTimedTaskProperties))]
        [PropertyGroupTitle("Session Timer Properties", "")]
        public ISessionTimedTaskProperties SessionTimedTaskProperties {get; set;}

        [PropertyGroupTitle("Feedback Settings", "")]
        [AppendSelection(typeof(MuriFeedbackSettings))]
        public MuriFeedbackSettings FeedbackSettings { get; set; }

        [DisplayInputField("ShowSessionDebug")]
        public bool ShowSessionDebug { get; set; }
        // This dropdown is filled by GetSkinType rather than by the generic enum helper, so only
        // the skins listed there can be picked.
        [DisplayInputField("SkinType")]
        public SkinType SkinType { get; set; }

        [DisplayInputField("FeedbackDuration")]
        public double FeedbackDuration { get; set; }

        [DisplayInputField("EnablePractice")]
        public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")]
        public bool EnableRemedial { get; set; }
        // The bounds allow any int, including zero and negative values, with 1 as the default.
        [DisplayInputField("PracticeErrorsForRemedial")]
        public int PracticeErrorsForRemedial { get; set; }
        
        // Each public choice method reflects over one enum and is found by the display attributes
        // through its name.
        public static List<ValueNamePair> GoNoGoButtonLayoutChoices()
        {
            return GetEnumChoices<GoNoGoButtonLayout>();
        }

        public static List<ValueNamePair> NavButtonLayoutChoices()
        {
            return GetEnumChoices<NavButtonLayout>();
        }

        public static List<ValueNamePair> NavInputMethodChoices()
        {
            return GetEnumChoices<NavInputMethod>();
        }

        public static List<ValueNamePair> DifficultyChoices()
        {
            return GetEnumChoices<GoNoGoDifficultyClass>();
        }

        // Maps every member of T, in the order Enum.GetValues returns them, to its int value and
        // its name. For an enum with A = 0 and B = 2, the result is (0, "A"), (2, "B").
        // Convert.ToInt32 throws OverflowException for a value outside the int range, so T's
        // values must fit in an int.
        private static List<ValueNamePair> GetEnumChoices<T>() where T : Enum
        {
            return Enum.GetValues(typeof(T))
                .Cast<T>()
                .Select(x => new ValueNamePair(Convert.ToInt32(x), x.ToString()))
                .ToList();
        }

        // Built by hand rather than by reflection, so the labels can differ from the enum member
        // names. A SkinType member left out of this list does not appear in the dropdown.
        public static List<ValueNamePair> GetSkinType()
        {
            return new List<ValueNamePair>()
            {
                new ValueNamePair((int)SkinType.MuriDefault, "Default"),
                new ValueNamePair((int)SkinType.GoNoGoStim, "GoNoGo"),
                new ValueNamePair((int)SkinType.Ribbon, "ACE"),
                new ValueNamePair((int)SkinType.PAC, "ADHD")
            };
        }
    }
}

/*
 * Holds the editable settings for the NewMNRead stage and the choices offered for each pluggable
 * part. Class attributes declare labels, defaults and units, and DisplayInputField keys bind the
 * properties to them. AppendSelection lists the concrete types a user can pick for display
 * options, trial selection and difficulty algorithm. Each nested algorithm class adds no
 * behaviour: its empty constructor and display attributes only expose the base algorithm's fields,
 * with defaults for this task. The bootstrapper reads these properties to build the task config.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ItemSelector;
using Algorithm.ValueSource;
using BGC.Parameters;
using BGC.Scripting;
using Downloadable;
using GoNoGo;
using MNRead;
using NewMNRead;
using UnityEngine;

namespace Stimuli
{
    /// <summary>
    /// Device height and width are entered in inches but viewing distance in centimetres. The
    /// button layout dropdown defaults to Default (0) and gets its entries from ButtonLayoutChoices
    /// by name.
    /// </summary>
    [PropertyChoiceTitle("NewMNRead Task", "NewMNReadTask")]
    [PropertyChoiceInfo("NewMNRead Task")]
    [StringFieldDisplay(nameof(StageLabel), "Stage Label", "NewMNRead Task")]
    [BoolDisplay(nameof(UseTutorial), "Use Tutorial", false)]
    [StringFieldDisplay("TaskURL", "Task Data URL", "")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Time to Respond", defaultValue: 600f, max: double.MaxValue, min: double.MinValue, units: "s")]
    [DoubleFieldDisplay("DeviceHeight", "Device Height", 5.6338028169, max: double.MaxValue, min: double.MinValue, units: "in")]
    [DoubleFieldDisplay("DeviceWidth", "Device Width", 9.3896713615, max: double.MaxValue, min: double.MinValue, units: "in")]
    [DoubleFieldDisplay("ViewingDistance", "Viewing Distance", 50, max: double.MaxValue, min: double.MinValue, units: "cm")]
    [BoolDisplay(nameof(AllowQuitButton), "Allow Quit Button", false)]
    [EnumDropdownDisplay("ButtonLayout", "Button Layout", (int)ButtonLayout.Default, nameof(ButtonLayoutChoices))]
    public class NewMNReadTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "NewMNRead Task";
        public override string DisplayText => StageLabel;
        /// <summary>
        /// A fixed id: each access parses a new Guid from the same string, so every call returns
        /// equal values. The bootstrapper registers it in the context under "taskId".
        /// </summary>
        public override Guid TaskId => new Guid("4991fed1-b2db-4346-a849-cf5de38454d3");
        public override string DisplayName => StageLabel;

        // these values are automatically populated from the PropertyChoice and StringField display attributes
        
        [DisplayInputField("ResponseTimeoutTime")]
        public double ResponseTimeoutTime { get; set; }
        
        [DisplayPropertyGroupInline("TaskData", "Task Data URL")]
        public DownloadableFileRaw TaskData { get; set; }
        
        [DisplayInputField("UseTutorial")]
        public bool UseTutorial { get; set; }

        [DisplayInputField("DeviceHeight")]
        public double DeviceHeight { get; set; }
        
        [DisplayInputField("DeviceWidth")]
        public double DeviceWidth { get; set; }
        
        [DisplayInputField("ViewingDistance")]
        public double ViewingDistance { get; set; }
        
        /// <summary>
        /// The display option is chosen between a visual-angle bounding box and a logMAR option,
        /// and the bootstrapper passes the chosen object straight into the task config.
        /// </summary>
        [AppendSelection(typeof(NewMNReadVisualAngleBoundingBoxDisplayOptions), typeof(NewMNReadLogMARDisplayOption))]
        [PropertyGroupTitle("Stimulus Display Options")]
        public INewMNReadStimulusDisplayOptions StimulusDisplayOptions { get; set; }
        
        [DisplayInputField("AllowQuitButton")]
        public bool AllowQuitButton { get; set; }
        
        [DisplayInputField("ButtonLayout")]
        public ButtonLayout TaskButtonLayout { get; set; }
        
        /// <summary>
        /// Five item selectors set the order in which trial data is drawn: in order, reversed,
        /// ping-pong, or random with or without replacement.
        /// </summary>
        [AppendSelection(
            typeof(InOrderItemSelector), 
            typeof(ReverseOrderItemSelector),
            typeof(PingPongItemSelector),
            typeof(RandomWithReplacementItemSelector),
            typeof(RandomWithoutReplacementItemSelector))]
        [PropertyGroupTitle("Trial Data Selection")]
        public IItemSelector ItemSelector { get; set; }
        
        /// <summary>
        /// Offers nine algorithm choices, each a nested subclass below. The bootstrapper calls
        /// Initialize on the chosen one before binding value sources to it.
        /// </summary>
        [AppendSelection(
            typeof(MNReadSimpleStaircaseAlgorithm),
            typeof(MNReadStandardProgressionAlgorithm),
            typeof(MNReadStandardProgressionMaxErrorsAlgorithm),
            typeof(MNReadBlockAccuracyAlgorithm),
            typeof(MNReadLivesDifficultyAlgorithm), 
            typeof(MNReadOnlineWeightedAccuracyAlgorithm),
            typeof(MNReadRecencyWeightedAccuracyAlgorithm),
            typeof(MNReadFixedTrialsAlgorithm), 
            typeof(MNReadFixedDifficultyAlgorithm))]
        public IAdaptiveDifficultyAlgorithm Algorithm { get; set; }
        
        /// <summary>
        /// The bootstrapper's InitializeValueSources binds this source to the chosen algorithm, and
        /// the source is then passed to the task as SizeValueSource.
        /// </summary>
        [PropertyGroupTitle("Size")]
        [ValueSourceSelection]
        public IValueSource SizeValueSource { get; set; }
        
        /// <summary>
        /// Referenced by name from the EnumDropdownDisplay attribute on the class, and yields (0,
        /// Default), (1, TopRight) and (2, WideTop).
        /// </summary>
        public static List<ValueNamePair> ButtonLayoutChoices() =>
            GetEnumChoices<ButtonLayout>();

        /// <summary>
        /// Pairs each enum value's int with its name, in the order Enum.GetValues returns them,
        /// sorted by underlying value. An enum whose values fall outside the int range would make
        /// Convert.ToInt32 throw OverflowException.
        /// </summary>
        private static List<ValueNamePair> GetEnumChoices<T>() where T : Enum =>
            Enum.GetValues(typeof(T))
                .Cast<T>()
                .Select(x => new ValueNamePair(Convert.ToInt32(x), x.ToString()))
                .ToList();
        
        /// <summary>
        /// Defaults start at level 10 within 1 to 20, with steps of 1 in each direction. Every
        /// integer field here accepts 1 up to int.MaxValue.
        /// </summary>
        [IntFieldDisplay(nameof(StartingDifficulty), "Starting Difficulty", 10, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(MinimumDifficulty), "Minimum Difficulty", 1, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(MaximumDifficulty), "Maximum Difficulty", 20, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(NumHitsToProgress), "Hits To Progress", 2, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(NumErrorsToRegress), "Errors To Regress", 1, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(ProgressionStepSize), "Progression Step Size", 1, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(RegressionStepSize), "Regression Step Size", 1, 1, int.MaxValue)]
        
        public class MNReadSimpleStaircaseAlgorithm: SimpleStaircaseDifficultyAlgorithm
        {
            /* This algorithm will progress the difficulty up one if they get 2 in a row correct,
             * and downgrade the difficulty after 1 incorrect response.
             */

            public MNReadSimpleStaircaseAlgorithm()
            {
            }
		
        }

        /// <summary>
        /// Starts at difficulty 1 of 20, with two trials per level and one correct needed to
        /// advance. AlwaysAdvancedToDifficulty is the one field here that accepts 0, and short
        /// circuiting is off by default.
        /// </summary>
        [IntFieldDisplay(nameof(StartingDifficulty), "Starting Difficulty", 1, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(MaximumDifficulty), "Maximum Difficulty", 20, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(TrialsPerLevel), "Trials Per Level", 2, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(MinimumCorrectToAdvance), "Minimum Correct To Advance", 1, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(AlwaysAdvancedToDifficulty), "Always Advance To Difficulty", 2, 0, int.MaxValue)]
        [BoolDisplay(nameof(ShortCircuiting), "Short Circuiting", false)]
        public class MNReadStandardProgressionAlgorithm : StandardDifficultyProgressionAlgorithm
        {
            public MNReadStandardProgressionAlgorithm()
            {
            }
        }
        
        /// <summary>
        /// Uses the same defaults as the standard progression, except that advancing is set by
        /// MaximumErrorsToAdvance. That field defaults to 0 and, like AlwaysAdvancedToDifficulty,
        /// accepts 0.
        /// </summary>
        [IntFieldDisplay(nameof(StartingDifficulty), "Starting Difficulty", 1, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(MaximumDifficulty), "Maximum Difficulty", 20, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(TrialsPerLevel), "Trials Per Level", 2, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(MaximumErrorsToAdvance), "Maximum Errors To Advance", 0, 0, int.MaxValue)]
        [IntFieldDisplay(nameof(AlwaysAdvancedToDifficulty), "Always Advance To Difficulty", 2, 0, int.MaxValue)]
        [BoolDisplay(nameof(ShortCircuiting), "Short Circuiting", false)]
        public class MNReadStandardProgressionMaxErrorsAlgorithm : StandardDifficultyProgressionMaxErrorsAlgorithm
        {
            public MNReadStandardProgressionMaxErrorsAlgorithm()
            {
            }
        }

        /// <summary>
        /// Trials come in blocks of 5 by default, with 3 correct as the advance threshold. The two
        /// fields are bounded separately, so nothing here keeps the threshold at or below the block
        /// size.
        /// </summary>
        [IntFieldDisplay(nameof(StartingDifficulty), "Starting Difficulty", 1, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(MaximumDifficulty), "Maximum Difficulty", 20, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(TrialsPerBlock), "Trials Per Block", 5, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(MinimumCorrectToAdvance), "Minimum Correct To Advance", 3, 1, int.MaxValue)]
        [BoolDisplay(nameof(ShortCircuiting), "Short Circuiting", false)]
        public class MNReadBlockAccuracyAlgorithm : BlockAccuracyAlgorithm
        {
            public MNReadBlockAccuracyAlgorithm()
            {
            }
        }
        
        /// <summary>
        /// Has no starting-difficulty field. It exposes 2 lives by default, with 2 consecutive
        /// incorrect responses to lose a life and 2 correct at maximum difficulty to stop.
        /// </summary>
        [IntFieldDisplay(nameof(NumLives), "Num Lives", 2, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(MinimumDifficulty), "Minimum Difficulty", 1, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(MaximumDifficulty), "Maximum Difficulty", 20, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(MinimumCorrectToAdvance), "Minimum Correct To Advance", 1, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(NumConsecutiveIncorrectToLoseLife), "Consecutive Incorrect To Lose Life", 2, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(MinCorrectAtMaxDifficultyToStop), "Min Correct At Max Difficulty", 2, 1, int.MaxValue)]
        public class MNReadLivesDifficultyAlgorithm : LivesDifficultyAlgorithm
        {
            public MNReadLivesDifficultyAlgorithm()
            {
            }
        }

        /// <summary>
        /// The accuracy cutoffs, ratios and Beta are doubles limited to 0 to 1. Their defaults put
        /// the cutoffs at 0.6 and 0.8, the starting ratio at 0.75, the fallback at 0.82 and Beta at
        /// 0.95.
        /// </summary>
        [IntFieldDisplay(nameof(StartingDifficulty), "Starting Difficulty", 1, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(MinimumDifficulty), "Minimum Difficulty", 1, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(MaximumDifficulty), "Maximum Difficulty", 20, 1, int.MaxValue)]
        [DoubleFieldDisplay(nameof(MinAccuracyCutoff), "Min Accuracy Cutoff", 0.6, 0, 1)]
        [DoubleFieldDisplay(nameof(MaxAccuracyCutoff), "Max Accuracy Cutoff", 0.8, 0, 1)]
        [DoubleFieldDisplay(nameof(StartingRatio), "Starting Ratio", 0.75, 0, 1)]
        [DoubleFieldDisplay(nameof(FallbackRatio), "Fallback Ratio", 0.82, 0, 1)]
        [DoubleFieldDisplay(nameof(Beta), "Beta", 0.95, 0, 1)]
        public class MNReadOnlineWeightedAccuracyAlgorithm : OnlineWeightedAccuracyAlgorithm
        {
            public MNReadOnlineWeightedAccuracyAlgorithm()
            {
            }
        }

        /// <summary>
        /// Shares the online weighted variant's fields but splits its starting ratio into
        /// InitialRatio and ProgressionRatio, both 0.75 by default.
        /// </summary>
        [IntFieldDisplay(nameof(StartingDifficulty), "Starting Difficulty", 1, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(MinimumDifficulty), "Minimum Difficulty", 1, 1, int.MaxValue)]
        [IntFieldDisplay(nameof(MaximumDifficulty), "Maximum Difficulty", 20, 1, int.MaxValue)]
        [DoubleFieldDisplay(nameof(MinAccuracyCutoff), "Min Accuracy Cutoff", 0.6, 0, 1)]
        [DoubleFieldDisplay(nameof(MaxAccuracyCutoff), "Max Accuracy Cutoff", 0.8, 0, 1)]
        [DoubleFieldDisplay(nameof(InitialRatio), "Initial Ratio", 0.75, 0, 1)]
        [DoubleFieldDisplay(nameof(ProgressionRatio), "Progression Ratio", 0.75, 0, 1)]
        [DoubleFieldDisplay(nameof(FallbackRatio), "Fallback Ratio", 0.82, 0, 1)]
        [DoubleFieldDisplay(nameof(Beta), "Beta", 0.95, 0, 1)]
        public class MNReadRecencyWeightedAccuracyAlgorithm : RecencyWeightedAccuracyAlgorithm
        {
            public MNReadRecencyWeightedAccuracyAlgorithm()
            {
            }
        }
        /// <summary>
        /// Trials are given as one comma-separated string, defaulting to seven entries, 1 through
        /// 7.
        /// </summary>
        [StringFieldDisplay(nameof(Trials), "Trials", "1, 2, 3, 4, 5, 6, 7")]
        public class MNReadFixedTrialsAlgorithm : FixedTrialsDifficultyAlgorithm
        {
            public MNReadFixedTrialsAlgorithm()
            {
            }
        }

        /// <summary>
        /// Holds a single difficulty level, defaulting to 1 with a minimum of 1.
        /// </summary>
        [IntFieldDisplay(nameof(FixedDifficulty), "Fixed Difficulty", 1, 1, int.MaxValue)]
        public class MNReadFixedDifficultyAlgorithm : FixedDifficultyAlgorithm
        {
            public MNReadFixedDifficultyAlgorithm()
            {
            }
        }
        
        /// <summary>
        /// The dropdown lists these members by their int values, and its default is the int of
        /// Default, which is 0.
        /// </summary>
        public enum ButtonLayout
        {
            Default = 0, 
            TopRight = 1, 
            WideTop = 2
        }
    }
}

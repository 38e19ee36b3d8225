/*
 * Declares the settings for the starter task stage, including which adaptive difficulty algorithm
 * and which trial-item selector it uses. The class attributes register each simple setting's key,
 * label, default and range, and the properties bind to those keys. Algorithm and ItemSelector each
 * offer a fixed list of concrete types to pick from. The nested classes add no code; each only
 * attaches starter-specific defaults and ranges to an algorithm base class.
 */
using BGC.Audio;
using BGC.Parameters;
using BGC.Scripting;
using NewMuri;
using UnityEngine;
using UnityEngine.UI;

namespace Stimuli
{
    /// <summary>
    /// The timings default to ITI 1 s, stimulus display 2 s, response timeout 8 s and feedback 0.5
    /// s, each with a lower bound of 0. The two opacity fields are limited to the range 0 to 1.
    /// </summary>
    [PropertyChoiceTitle("New Muri Starter Task", "NewMuriStarterTask")]
    [PropertyChoiceInfo("New Muri Starter Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "New Muri Starter Task")]
    [BoolDisplay("TaskOnly", "Task Only", false)]
    [BoolDisplay("EnableAssessment", "EnableAssessment", true)]
    [BoolDisplay("EnablePractice", "EnablePractice", true)]
    [BoolDisplay("EnableRemedial", "EnableRemedial", true)]
    [BoolDisplay("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("StimulusDisplayTime", "Stimulus Display Time", 2, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTimeOutTime", "Response Timeout Time", 8, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("FeedbackDuration", "Feedback Display Time", .5,0, double.MaxValue, "s")]
    [BoolDisplay("FixedStimDuration","Fixed Stim Duration", false)]
    [DoubleFieldDisplay("EnabledResponseButtonOpacity", "Enabled Response Button Opacity",1,0,1,"")]
    [DoubleFieldDisplay("DisabledResponseButtonOpacity", "Disabled Response Button Opacity", 0.25f, 0, 1, "")]
    [BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
    [StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
    [BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
    public class NewMuriStarterTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "New Muri Starter Task";
        public override string DisplayText => StageLabel;
        /// <summary>
        /// DisplayText and DisplayName both return StageLabel, whose default is "New Muri Starter
        /// Task".
        /// </summary>
        public override string DisplayName => StageLabel;
        [DisplayInputField("TaskOnly")] public bool TaskOnly { get; set;}
        [BGC.Parameters.DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set;  }
        [BGC.Parameters.DisplayInputField("TutorialMode")] public bool TutorialMode { get; set; }
        /// <summary>
        /// These four durations bind to keys that carry the unit "s". ResponseTimeOutTime keeps the
        /// capital O in its key, so any reference must match that spelling.
        /// </summary>
        [BGC.Parameters.DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        [BGC.Parameters.DisplayInputField("StimulusDisplayTime")] public double StimulusDisplayTime { get; set; }
        [BGC.Parameters.DisplayInputField("ResponseTimeOutTime")] public double ResponseTimeOutTime { get; set; }
        [BGC.Parameters.DisplayInputField("FeedbackDuration")] public double FeedbackDuration { get; set; }
        [BGC.Parameters.DisplayInputField("FixedStimDuration")] public bool FixedStimDuration { get; set; }
        
        [BGC.Parameters.PropertyGroupTitle("Feedback Settings", "")]
        [AppendSelection(typeof(NewMuri.MuriFeedbackSettings))]
        public NewMuri.MuriFeedbackSettings FeedbackSettings { get; set; }
        /// <summary>
        /// Enabled buttons default to fully opaque (1) and disabled ones to 0.25. Both are limited
        /// to the range 0 to 1.
        /// </summary>
        [DisplayInputField("EnabledResponseButtonOpacity")] public double EnabledResponseButtonOpacity { get; set; }
        [DisplayInputField("DisabledResponseButtonOpacity")] public double DisabledResponseButtonOpacity { get; set;  }
        /// <summary>
        /// UsingKeyboardInputs defaults to false and KeyboardInputs to empty text. This class
        /// neither links nor parses the two.
        /// </summary>
        [DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }
        [DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
        [DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }

        /// <summary>
        /// Only the types named in this list can be picked. A new algorithm variant needs a nested
        /// subclass below and an entry here before it can be selected.
        /// </summary>
        [AppendSelection(typeof(NewMuriStarterStandardAlgorithm),typeof(NewMuriStarterLivesDifficultyAlgorithm),  typeof(NewMuriStarterSimpleStaircaseAlgorithmClass), typeof(NewMuriStarterFixedAlgorithm), typeof(NewMuriStarterOnlineWeightedAlgorithm), typeof(NewMuriStarterRecencyWeightedAlgorithm))]
        public Algorithm.AdaptiveDifficultyAlgorithm.IAdaptiveDifficultyAlgorithm Algorithm { get; set; }
        
        /// <summary>
        /// Offers five selector types under the "Trial Data Selection" group, and one of them fills
        /// ItemSelector.
        /// </summary>
        [BGC.Parameters.AppendSelection(typeof(Algorithm.ItemSelector.InOrderItemSelector),typeof(Algorithm.ItemSelector.ReverseOrderItemSelector),typeof(Algorithm.ItemSelector.PingPongItemSelector),typeof(Algorithm.ItemSelector.RandomWithReplacementItemSelector),typeof(Algorithm.ItemSelector.RandomWithoutReplacementItemSelector))]
        [BGC.Parameters.PropertyGroupTitle("Trial Data Selection","")]
        public Algorithm.ItemSelector.IItemSelector ItemSelector { get; set; }
        
        /// <summary>
        /// The constructor is empty, so Algorithm and ItemSelector stay null until they are
        /// assigned.
        /// </summary>
        public NewMuriStarterTaskStageInfo()
        {
            
        }

        /// <summary>
        /// Defaults: start at level 2, cap at level 15, 2 trials per level, 1 correct answer to
        /// advance, and short circuiting off. Level fields are limited to 2 through 15.
        /// AlwaysAdvancedToDifficulty defaults to 4 and has a floor of 2 but no upper bound of 15
        /// like the others.
        /// </summary>
        [BGC.Parameters.IntFieldDisplay("StartingDifficulty", "Starting Level", 2, 2, 15)]
        [BGC.Parameters.IntFieldDisplay("MaximumDifficulty", "Maximum Level", 15, 2, 15)]
        [BGC.Parameters.IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1, int.MaxValue)]
        [BGC.Parameters.IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct to Advance", 1, 1, int.MaxValue)]
        [BGC.Parameters.IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Level", 4, 2, int.MaxValue)]
        [BGC.Parameters.BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
        public class NewMuriStarterStandardAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.StandardDifficultyProgressionAlgorithm { }
        
        /// <summary>
        /// Defaults: 2 lives and levels 2 through 10, although the cap may be raised to 15. The key
        /// NumConsecutiveIncorrectToLoseLife is labeled "Consecutive Incorrect To Step Down" and
        /// defaults to 2. Two correct answers at the top level are the default stop condition.
        /// </summary>
        [BGC.Parameters.IntFieldDisplay("NumLives", "Num Lives", 2, 1, int.MaxValue)]
        [BGC.Parameters.IntFieldDisplay("MinimumDifficulty", "Minimum Level", 2, 2, 15)]
        [BGC.Parameters.IntFieldDisplay("MaximumDifficulty", "Maximum Level", 10, 2, 15)]
        [BGC.Parameters.IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance",1,1,int.MaxValue)]
        [BGC.Parameters.IntFieldDisplay("NumConsecutiveIncorrectToLoseLife", "Consecutive Incorrect To Step Down", 2, 1, int.MaxValue)]
        [BGC.Parameters.IntFieldDisplay("MinCorrectAtMaxDifficultyToStop", "Min Correct At Max Level", 2, 1, int.MaxValue)]
        public class NewMuriStarterLivesDifficultyAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.LivesDifficultyAlgorithm { }
        
        /// <summary>
        /// The defaults for the staircase fields lie inside their stated ranges:
        /// MinimumDifficulty ranges from 1 to 10, and the step sizes default to
        /// 1 with a minimum of 1. BGC.Parameters enforces these bounds when values
        /// are entered.
        /// </summary>
        [BGC.Parameters.IntFieldDisplay("StartingDifficulty", "StartingDifficulty", 1, 1, 10)]
        [BGC.Parameters.IntFieldDisplay("MinimumDifficulty", "MinimumDifficulty", 1, 1, 10)]
        [BGC.Parameters.IntFieldDisplay("MaximumDifficulty", "MaximumDifficulty", 15, 2, 15)]
        [BGC.Parameters.IntFieldDisplay("NumHitsToProgress", "NumHitsToProgress", 2, 2, 10)]
        [BGC.Parameters.IntFieldDisplay("NumErrorsToRegress", "NumErrorsToRegress", 2, 2, 10)]
        [BGC.Parameters.IntFieldDisplay("ProgressionStepSize", "ProgressionStepSize", 1, 1, 10)]
        [BGC.Parameters.IntFieldDisplay("RegressionStepSize", "RegressionStepSize", 1, 1, 10)]
        public class NewMuriStarterSimpleStaircaseAlgorithmClass : Algorithm.AdaptiveDifficultyAlgorithm.SimpleStaircaseDifficultyAlgorithm { }
        
        
        /// <summary>
        /// The default lists nine levels, 2 through 10, as comma-separated text, and that text is
        /// stored as a string.
        /// </summary>
        [BGC.Parameters.StringFieldDisplay("Trials", "Trials", "2, 3, 4, 5, 6, 7, 8, 9, 10")]
        public class NewMuriStarterFixedAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.FixedTrialsDifficultyAlgorithm { }
        
        /// <summary>
        /// Starting, minimum and maximum levels all default to 2, so the maximum must be raised
        /// above 2 to get more than one level. The accuracy cutoffs default to 0.6 and 0.8,
        /// StartingRatio to 0.75, FallbackRatio to 0.82 and Beta to 0.95. Each of these is limited
        /// to the range 0 to 1.
        /// </summary>
        [BGC.Parameters.IntFieldDisplay("StartingDifficulty", "StartingDifficulty", 2, 2, 15)]
        [BGC.Parameters.IntFieldDisplay("MinimumDifficulty", "MinimumDifficulty", 2, 2, 15)]
        [BGC.Parameters.IntFieldDisplay("MaximumDifficulty", "MaximumDifficulty", 2, 2, 15)]
        [BGC.Parameters.DoubleFieldDisplay("MinAccuracyCutoff", "MinAccuracyCutoff", .6, 0, 1)]
        [BGC.Parameters.DoubleFieldDisplay("MaxAccuracyCutoff", "MaxAccuracyCutoff", .8, 0, 1)]
        [BGC.Parameters.DoubleFieldDisplay("StartingRatio", "StartingRatio", .75, 0, 1)]
        [BGC.Parameters.DoubleFieldDisplay("FallbackRatio", "FallbackRatio", 0.82, 0, 1)]
        [BGC.Parameters.DoubleFieldDisplay("Beta", "Beta", 0.95, 0,1)]
        public class NewMuriStarterOnlineWeightedAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.OnlineWeightedAccuracyAlgorithm { }
        
        /// <summary>
        /// Matches the online weighted defaults, except that StartingRatio is replaced by
        /// InitialRatio and ProgressionRatio, both 0.75. Levels again all default to 2.
        /// </summary>
        [BGC.Parameters.IntFieldDisplay("StartingDifficulty", "StartingDifficulty", 2, 2, 15)]
        [BGC.Parameters.IntFieldDisplay("MinimumDifficulty", "MinimumDifficulty", 2, 2, 15)]
        [BGC.Parameters.IntFieldDisplay("MaximumDifficulty", "MaximumDifficulty", 2, 2, 15)]
        [BGC.Parameters.DoubleFieldDisplay("MinAccuracyCutoff", "MinAccuracyCutoff", .6, 0, 1)]
        [BGC.Parameters.DoubleFieldDisplay("MaxAccuracyCutoff", "MaxAccuracyCutoff", .8, 0, 1)]
        [BGC.Parameters.DoubleFieldDisplay("InitialRatio", "InitialRatio", .75, 0, 1)]
        [BGC.Parameters.DoubleFieldDisplay("ProgressionRatio", "ProgressionRatio", .75, 0, 1)]
        [BGC.Parameters.DoubleFieldDisplay("FallbackRatio", "FallbackRatio", 0.82, 0, 1)]
        [BGC.Parameters.DoubleFieldDisplay("Beta", "Beta", 0.95, 0,1)]
        public class NewMuriStarterRecencyWeightedAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.RecencyWeightedAccuracyAlgorithm { }
        
        
    }
}

/*
 * Declares the editor-configurable settings for a RecollectSpan battery stage, together with the
 * difficulty-algorithm and sequence variants that the stage offers. Class-level display attributes
 * define each field's key, label, default and allowed range. Each property is tied to that field
 * through a DisplayInputField, DisplayInputFieldKey, OutputField or DisplayOutputFieldKey
 * attribute carrying the same key. The difficulty algorithm, predetermined sequences and session
 * timing are polymorphic settings, chosen in the editor from the AppendSelection type lists. The
 * small subclasses at the end have empty bodies and carry only attributes that set the defaults
 * and bounds their inherited fields show in the editor.
 */
using System;
using System.Collections.Generic;
using BGC.Parameters;
using BGC.SequenceType;
using BGC.Scripting;
using JetBrains.Annotations;
using RecollectSpan;
using Algorithm.AdaptiveDifficultyAlgorithm;
using CoreSessionTimer;
using UnityEngine;

namespace Stimuli
{
    // Each key string in these class attributes pairs with the identical key on a property
    // attribute below. The numeric attributes take their arguments in the order key, label,
    // default, minimum, maximum, unit. For example, BackSpaceLimit defaults to 1 with a minimum of
    // 0, and StartingDifficulty defaults to 1 but is bounded only by the int range.
    [PropertyChoiceTitleAttribute("RecollectSpan Task", "RecollectSpanTask", ChoiceRenderingModifier.none)]
	[PropertyChoiceInfoAttribute("RecollectSpan Task")]
	[StringFieldDisplayAttribute("StageLabel", "Stage Label", "RecollectSpan Task")]

	[EnumDropdownDisplayAttribute("TaskOnlyType", "Task Only", (int) RecollectSpanTaskConfig.TaskOnlyType.None, "GetTaskType")]

	[BoolDisplayAttribute("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]
	[BoolDisplayAttribute("EnablePractice", "EnablePractice", true)]
	[BoolDisplayAttribute("EnableRemedial", "EnableRemedial", true)]
	[BoolDisplayAttribute("UsingRemedial", "Using Remedial", true)]
	[IntFieldDisplay("PracticeErrorsForRemedial", "Num Practice Errors For Remedial", 1, int.MinValue, int.MaxValue, "")]
	[BoolDisplayAttribute("RefreshResponseTimeOnInput", "Refresh Response Time On Input", true)]
	[StringFieldDisplay("StimulusSetKey", "StimulusSet Key", "default")]

	[IntFieldDisplayAttribute("BackSpaceLimit", "Amount of Backspaces Allowed", 1, 0, int.MaxValue)]
	[IntFieldDisplayAttribute("StartingDifficulty", "Starting Difficulty", 1, int.MinValue, int.MaxValue, "")]
	[StringFieldDisplayAttribute("CurrentDifficultyOut", "Current Difficulty Out", "")]
	[StringFieldDisplayAttribute("HighestDifficultyOut", "Highest Difficulty Out", "")]
	[StringFieldDisplayAttribute("ErrorCountOut", "Error Count Out", "")]
	[DoubleFieldDisplayAttribute("FeedbackTime", "Feedback Time", 2D, double.MinValue, double.MaxValue, "s")]
	[DoubleFieldDisplayAttribute("FeedbackLingerDuration", "Feedback Image Linger Duration", 1D, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplayAttribute("BaseResponseTimeLimit", "Base Time To Response", 6D, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplayAttribute("AdditionalTimeForEachItem", "Additional Time to Respond For Each Item", 0.5D, double.MinValue, double.MaxValue, "s")]
	[DoubleFieldDisplay("EncodeTime", "Time to Encode Each Stim", 2D, 0.0, double.MaxValue, "s")]
	[DoubleFieldDisplay("ISITime", "Time Between Stimuli", 1D, 0.0, double.MaxValue, "s")]
	[StringFieldDisplayAttribute("CustomPracticeTrials", "Custom Practice Trial Sequence", "7F3, G5D2, R9M4")]
	[StringFieldDisplayAttribute("CustomRemedialTrials", "Custom Remedial Trial Sequence", "P1C, T4B2, S7N2")]
	[StringFieldDisplayAttribute("CustomTutorialTrials", "Custom Tutorial Trial Sequence", "")]

	[BoolDisplayAttribute("UseDistractors", "Use Distractors", false)]
	[IntFieldDisplayAttribute("MinDistractors", "Min distractors", 1, int.MinValue, int.MaxValue, "")]
	[IntFieldDisplayAttribute("MaxDistractorsBase", "Max distractors", 2, int.MinValue, int.MaxValue, "")]

	[DoubleFieldDisplayAttribute("MaxDistractorsRatio", "Max distractor ratio", 0.333D, double.MinValue, double.MaxValue, "")]

	[BoolDisplayAttribute("UseComplex", "Is Complex", false)]
	[BoolDisplayAttribute("UseComplexTapping", "Complex tapping", false)]

	[BoolDisplay("UseComplexTimeLimit", "Use Complex Time Limit", true)]
	[DoubleFieldDisplayAttribute("ComplexTimeLimit", "Complex Time Limit", 5D, 0.0, 10D, "")]

	[BoolDisplay("SaveAlgorithmState", "Save Algorithm State", false)]
	[StringFieldDisplay("AlgorithmStateKey", "Saved Algorithm State Key", "")]
	[BoolDisplay("ResetAlgorithmState", "Reset Previously Saved Algorithm State", false)]

	[BoolDisplay("ShowSessionDebug", "Debug: Show Session Time", false)]
	public class RecollectSpanTaskStageInfo : GeneralBatteryStageInfo
	{
		// This is a fixed type name that does not change when StageLabel is edited.
		public override string DisplayStageTypeText
		{
			get
			{
				return "RecollectSpan Task";
			}
		}

		// DisplayText and DisplayName both return StageLabel, whose editor default is
		// "RecollectSpan Task". A stage that is never renamed therefore shows the same text as its
		// type name.
		public override string DisplayText
		{
			get
			{
				return StageLabel;
			}
		}

		public override string DisplayName
		{
			get
			{
				return StageLabel;
			}
		}




		// The dropdown's options come from GetTaskType, which the class attribute names as a
		// string. The default option is TaskOnlyType.None.
		[DisplayInputField("TaskOnlyType")]
		public RecollectSpanTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
		
		
		
        
		[DisplayInputField("TutorialMode")]
		public bool TutorialMode { get; set; }

		[DisplayInputField("EnablePractice")]
		public bool EnablePractice { get; set; }

		[DisplayInputField("EnableRemedial")]
		public bool EnableRemedial { get; set; }
		
		[DisplayInputField("UsingRemedial")]
		public bool UsingRemedial { get; set; }
		
		
		// The editor accepts any int here, including zero and negative values; the default is 1.
		[DisplayInputField("PracticeErrorsForRemedial")]
		public int PracticeErrorsForRemedial { get; set; }
		
        // The minimum is 0, so a stage can be configured to allow no backspaces; the default is 1.
        [DisplayInputField("BackSpaceLimit")]
        public int BackSpaceLimit { get; set; }
        

		// Defaults to 2 s. Its minimum is double.MinValue, so negative values pass the editor; the
		// same holds for AdditionalTimeForEachItem.
		[DisplayInputField("FeedbackTime")]
		public double FeedbackTime { get; set; }

		// Defaults to 1 s and cannot be negative.
		[DisplayInputField("FeedbackLingerDuration")]
		public double FeedbackLingerDuration { get; set; }

		// Defaults to 6 s and cannot be negative. AdditionalTimeForEachItem defaults to 0.5 s per
		// item.
		[DisplayInputField("BaseResponseTimeLimit")]
		public double BaseResponseTimeLimit { get; set; }

		[DisplayInputField("AdditionalTimeForEachItem")]
		public double AdditionalTimeForEachItem { get; set; }
		
		// EncodeTime defaults to 2 s and ISITime to 1 s; neither can be negative.
		[DisplayInputField("EncodeTime")]
		public double EncodeTime { get; set; }

        [DisplayInputField("ISITime")]
        public double ISITime { get; set; }
        
		// The editor default is the literal "default".
		[DisplayInputField("StimulusSetKey")]
		public string StimulusSetKey { get; set; }
        
        // The default holds three comma-separated entries, and CustomRemedialTrials likewise
        // defaults to three. CustomTutorialTrials has no default entries.
        [DisplayInputField("CustomPracticeTrials")]
        public string CustomPracticeTrials { get; set; }

        [DisplayInputField("CustomRemedialTrials")]
        public string CustomRemedialTrials { get; set; }
		
        [DisplayInputField("CustomTutorialTrials")]
        public string CustomTutorialTrials { get; set; }
        
        // Paired with StartingDifficultyKey through the shared key "StartingDifficulty". This int
        // holds the field's value, while the string property carries the DisplayInputFieldKey
        // attribute for the same field.
        [CanBeNull]
		[DisplayInputField("StartingDifficulty")]
		public int StartingDifficulty { get; set; }

		[CanBeNull]
		[DisplayInputFieldKey("StartingDifficulty")]
		public string StartingDifficultyKey { get; set; }

		// Each of the three outputs pairs an int marked OutputField with a string marked
		// DisplayOutputFieldKey under the same key. The outputs are CurrentDifficultyOut,
		// HighestDifficultyOut and ErrorCountOut.
		[CanBeNull]
		[OutputField("CurrentDifficultyOut")]
		public int CurrentDifficultyOut { get; set; }

		[CanBeNull]
		[DisplayOutputFieldKey("CurrentDifficultyOut")]
		public string CurrentDifficultyOutKey { get; set; }

		[CanBeNull]
		[OutputField("HighestDifficultyOut")]
		public int HighestDifficultyOut { get; set; }

		[CanBeNull]
		[DisplayOutputFieldKey("HighestDifficultyOut")]
		public string HighestDifficultyOutKey { get; set; }

		[CanBeNull]
		[OutputField("ErrorCountOut")]
		public int ErrorCountOut { get; set; }

		[CanBeNull]
		[DisplayOutputFieldKey("ErrorCountOut")]
		public string ErrorCountOutKey { get; set; }

		// The editor offers seven algorithm types. Each is a subclass declared at the end of this
		// file whose only content is attributes that adjust defaults and bounds. A new option
		// appears in the editor only once its type is added to this array.
		[AppendSelection(new Type[]
		{
			typeof(RecollectSpanStandardAlgorithm),
			typeof(RecollectSpanLivesDifficultyAlgorithm),
			typeof(RecollectSpanSimpleStaircaseAlgorithmClass),
			typeof(RecollectSpanFixedAlgorithm),
			typeof(RecollectSpanSimpleStaircaseAlgorithm),
			typeof(RecollectSpanOnlineWeightedAlgorithm),
			typeof(RecollectSpanRecencyWeightedAlgorithm)
        })]
		public IAdaptiveDifficultyAlgorithm Algorithm { get; set; }
        
		// The choice is either NoPredeterminedSequences or the CustomRecollectSpanSequences
		// subclass declared at the end of this file.
		[AppendSelection(new Type[]
		{
			typeof(NoPredeterminedSequences),
			typeof(CustomRecollectSpanSequences)
		})]
		public ISequencesType Sequence { get; set; }

		// This method must stay static and keep its name, because the TaskOnlyType dropdown
		// attribute refers to it by the string "GetTaskType". It builds a new list on every call,
		// mapping four TaskOnlyType values, each cast to int, to display labels: None, Practice,
		// Practice and Remedial, and Assessment.
		public static List<ValueNamePair> GetTaskType()
		{
			return new List<ValueNamePair>
			{
				new ValueNamePair((int)RecollectSpanTaskConfig.TaskOnlyType.None, "None"),
				new ValueNamePair((int)RecollectSpanTaskConfig.TaskOnlyType.Practice, "Practice"),
                new ValueNamePair((int)RecollectSpanTaskConfig.TaskOnlyType.PracticeAndRemedial, "Practice and Remedial"),
                new ValueNamePair((int)RecollectSpanTaskConfig.TaskOnlyType.Assessment, "Assessment")

            };
		}

		// UseDistractors defaults to false and MinDistractors to 1.
		[DisplayInputField("UseDistractors")]
		public bool UseDistractors { get; set; }
    
		[DisplayInputField("MinDistractors")]
		public int MinDistractors { get; set; }
        
		// MaxDistractorsBase defaults to 2 and MaxDistractorsRatio to 0.333. Both accept the full
		// range of their type in the editor.
		[DisplayInputField("MaxDistractorsBase")]
		public int MaxDistractorsBase { get; set; }
    
		[DisplayInputField("MaxDistractorsRatio")]
		public double MaxDistractorsRatio { get; set; }


		// UseComplex and UseComplexTapping both default to false.
		[DisplayInputField("UseComplex")]
		public bool UseComplex { get; set; }
        
		[DisplayInputField("UseComplexTapping")]
		public bool UseComplexTapping { get; set; }

		[DisplayInputField("UseComplexTimeLimit")]
		public bool UseComplexTimeLimit { get; set; }
		
		// This is the only duration with an upper bound: 0 to 10, defaulting to 5.
		// UseComplexTimeLimit defaults to true.
		[DisplayInputField("ComplexTimeLimit")]
		public double ComplexTimeLimit { get; set; }

		// SaveAlgorithmState and ResetAlgorithmState both default to false. AlgorithmStateKey is a
		// free-text key.
		[DisplayInputField("SaveAlgorithmState")]
		public bool SaveAlgorithmState { get; set; }
		
		[DisplayInputField("AlgorithmStateKey")]
		public string AlgorithmStateKey { get; set; }
		
		[DisplayInputField("ResetAlgorithmState")]
		public bool ResetAlgorithmState { get; set; }
		

		// The choice is between NullSessionTimedTaskProperties and
		// GeneralSessionTimedTaskProperties, shown under the "Session Timer Properties" group.
		[AppendSelection(new Type[]
		{
			typeof(NullSessionTimedTaskProperties),
			typeof(GeneralSessionTimedTaskProperties)
		})]
		[PropertyGroupTitle("Session Timer Properties", "")]
		public ISessionTimedTaskProperties SessionTimedTaskProperties { get; set; }
		
		[DisplayInputField("ShowSessionDebug")]
		public bool ShowSessionDebug { get; set; }
	}

	/// <summary>
	/// The starting level defaults to 2 and the maximum to 15, both within 2 to 15. Two trials per
	/// level and one correct answer to advance are the defaults. AlwaysAdvancedToDifficulty
	/// defaults to 4 and has no upper bound.
	/// </summary>
	[IntFieldDisplayAttribute("StartingDifficulty", "Starting Level", 2, 2, 15)]
	[IntFieldDisplayAttribute("MaximumDifficulty", "Maximum Level", 15, 2, 15)]
	[IntFieldDisplayAttribute("TrialsPerLevel", "Trials Per Level", 2, 1, int.MaxValue)]
	[IntFieldDisplayAttribute("MinimumCorrectToAdvance", "Minimum Correct to Advance", 1, 1, int.MaxValue)]
	[IntFieldDisplayAttribute("AlwaysAdvancedToDifficulty", "Always Advance To Level", 4, 2, int.MaxValue)]
	[BoolDisplayAttribute("ShortCircuiting", "Short Circuiting", false)]
	public class RecollectSpanStandardAlgorithm :StandardDifficultyProgressionAlgorithm
	{
	}

	/// <summary>
	/// Defaults to two lives and levels 2 to 10, both within an allowed 2 to 15. One correct answer
	/// is needed to advance and two consecutive errors to step down. Two correct answers at the
	/// maximum level are needed to stop.
	/// </summary>
	[IntFieldDisplayAttribute("NumLives", "Num Lives", 2, 1, int.MaxValue)]
	[IntFieldDisplayAttribute("MinimumDifficulty", "Minimum Level", 2, 2, 15)]
	[IntFieldDisplayAttribute("MaximumDifficulty", "Maximum Level", 10, 2, 15)]
	[IntFieldDisplayAttribute("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1, int.MaxValue)]
	[IntFieldDisplayAttribute("NumConsecutiveIncorrectToLoseLife", "Consecutive Incorrect To Step Down", 2, 1, int.MaxValue)]
	[IntFieldDisplayAttribute("MinCorrectAtMaxDifficultyToStop", "Min Correct At Max Level", 2, 1, int.MaxValue)]
	public class RecollectSpanLivesDifficultyAlgorithm :LivesDifficultyAlgorithm
	{
	}

	/// <summary>
	/// ProgressionStepSize and RegressionStepSize default to 1, which is also their minimum.
	/// </summary>
	[IntFieldDisplayAttribute("StartingDifficulty", "StartingDifficulty", 2, 2, 10)]
	[IntFieldDisplayAttribute("MinimumDifficulty", "MinimumDifficulty", 2, 2, 10)]
	[IntFieldDisplayAttribute("MaximumDifficulty", "MaximumDifficulty", 15, 2, 15)]
	[IntFieldDisplayAttribute("NumHitsToProgress", "NumHitsToProgress", 2, 2, 10)]
	[IntFieldDisplayAttribute("NumErrorsToRegress", "NumErrorsToRegress", 2, 2, 10)]
	[IntFieldDisplayAttribute("ProgressionStepSize", "ProgressionStepSize", 1, 1, 10)]
	[IntFieldDisplayAttribute("RegressionStepSize", "RegressionStepSize", 1, 1, 10)]
	internal class RecollectSpanSimpleStaircaseAlgorithmClass 
		: SimpleStaircaseDifficultyAlgorithm
	{
	}

	/// <summary>
	/// The single editor field defaults to the comma-separated values 2 through 10 in ascending
	/// order.
	/// </summary>
	[StringFieldDisplayAttribute("Trials", "Trials", "2, 3, 4, 5, 6, 7, 8, 9, 10")]
	public class RecollectSpanFixedAlgorithm : FixedTrialsDifficultyAlgorithm
	{
	}
	
	/// <summary>
	/// Has the same fields as RecollectSpanSimpleStaircaseAlgorithmClass. Here MaximumDifficulty
	/// defaults to 10 and is capped at 10, where that class defaults to 15 and caps at 15. Both
	/// classes cap the starting and minimum levels at 10.
	/// </summary>
	[IntFieldDisplayAttribute("StartingDifficulty", "StartingDifficulty", 2, 2, 10)]
	[IntFieldDisplayAttribute("MinimumDifficulty", "MinimumDifficulty", 2, 2, 10)]
	[IntFieldDisplayAttribute("MaximumDifficulty", "MaximumDifficulty", 10, 2, 10)]
	[IntFieldDisplayAttribute("NumHitsToProgress", "NumHitsToProgress", 2, 2, 10)]
	[IntFieldDisplayAttribute("NumErrorsToRegress", "NumErrorsToRegress", 2, 2, 10)]
	[IntFieldDisplayAttribute("ProgressionStepSize", "ProgressionStepSize", 1, 1, 10)]
	[IntFieldDisplayAttribute("RegressionStepSize", "RegressionStepSize", 1, 1, 10)]
	internal class RecollectSpanSimpleStaircaseAlgorithm 
		: SimpleStaircaseDifficultyAlgorithm
	{
	}

	/// <summary>
	/// The starting, minimum and maximum levels all default to 2 within 2 to 15. The accuracy
	/// cutoffs default to 0.6 and 0.8. Every ratio and Beta is limited to the range 0 to 1.
	/// </summary>
	[IntFieldDisplayAttribute("StartingDifficulty", "StartingDifficulty", 2, 2, 15)]
	[IntFieldDisplayAttribute("MinimumDifficulty", "MinimumDifficulty", 2, 2, 15)]
	[IntFieldDisplayAttribute("MaximumDifficulty", "MaximumDifficulty", 2, 2, 15)]
	[DoubleFieldDisplay("MinAccuracyCutoff", "MinAccuracyCutoff", 0.6, 0, 1)]
	[DoubleFieldDisplay("MaxAccuracyCutoff", "MaxAccuracyCutoff", 0.8, 0, 1)]
	[DoubleFieldDisplay("StartingRatio", "StartingRatio", 0.75, 0, 1)]
	[DoubleFieldDisplay("FallbackRatio", "FallbackRatio", 0.82, 0, 1)]
	[DoubleFieldDisplay("Beta", "Beta", 0.95, 0, 1)]
	internal class RecollectSpanOnlineWeightedAlgorithm : OnlineWeightedAccuracyAlgorithm
	{

	}

	/// <summary>
	/// Uses the same level and cutoff defaults as the online-weighted variant. Its ratios are
	/// InitialRatio and ProgressionRatio, both 0.75, plus FallbackRatio at 0.82. Beta is 0.95.
	/// </summary>
	[IntFieldDisplayAttribute("StartingDifficulty", "StartingDifficulty", 2, 2, 15)]
	[IntFieldDisplayAttribute("MinimumDifficulty", "MinimumDifficulty", 2, 2, 15)]
	[IntFieldDisplayAttribute("MaximumDifficulty", "MaximumDifficulty", 2, 2, 15)]
	[DoubleFieldDisplay("MinAccuracyCutoff", "MinAccuracyCutoff", 0.6, 0, 1)]
	[DoubleFieldDisplay("MaxAccuracyCutoff", "MaxAccuracyCutoff", 0.8, 0, 1)]
	[DoubleFieldDisplay("InitialRatio", "InitialRatio", 0.75, 0, 1)]
	[DoubleFieldDisplay("ProgressionRatio", "ProgressionRatio", 0.75, 0, 1)]
	[DoubleFieldDisplay("FallbackRatio", "FallbackRatio", 0.82, 0, 1)]
	[DoubleFieldDisplay("Beta", "Beta", 0.95, 0, 1)]
	internal class RecollectSpanRecencyWeightedAlgorithm : RecencyWeightedAccuracyAlgorithm
	{

	}

	/// <summary>
	/// The default list holds four newline-separated entries. The class body is empty, so all
	/// behaviour comes from CustomCoreSpanSequencesType.
	/// </summary>
	[MultiLineStringFieldDisplayAttribute("CustomSequencesString", "Custom Sequences List", "12\n123\n1234\n12ABC")]
	internal class CustomRecollectSpanSequences :CustomCoreSpanSequencesType
	{
	}
	
}

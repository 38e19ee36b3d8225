/*
 * Declares the Corsi stage's editable settings and the two pluggable parts of a run. Scalar
 * properties are linked by DisplayInputField key to class-level display attributes that give each
 * one its label and default. The two enum dropdowns name the static methods GetSkinType and
 * GetTaskOnlyType by string, and those methods supply the choice lists. Algorithm and Sequence are
 * typed as interfaces, and their AppendSelection attributes list the concrete types the editor can
 * put in them. Nothing here checks or parses values such as FixedPracticeTrials.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using EFMatCorsi;

namespace Stimuli
{
    /// <summary>
    /// Corsi spatial span stage, simple or complex, run as a general stage in EFMatCorsiTaskScene.
    /// Picks the phases (Exclude runs the enabled tutorial, practice and remedial; the other choices
    /// run that phase alone, Assessment the algorithm-driven one), the fixed practice and remedial
    /// lengths ("2, 2, 3"), timing in seconds, the length algorithm (lives, or a list of lengths) and
    /// the sequences (built-in random ones, or a custom list).
    /// </summary>
    [PropertyChoiceTitle("EFMat Corsi Task", "EFMatCorsiTask")]
    [PropertyChoiceInfo("EFMat Corsi Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "EFMat Corsi Task")]
    [EnumDropdownDisplay("SkinType", "Skin", 0, "GetSkinType")]
    [EnumDropdownDisplay("TaskOnlyType", "Task Only", 1, "GetTaskOnlyType")]
    [BoolDisplay("EnableNewTutorial", "Enable New Tutorial", false)]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", false)]
    [BoolDisplay("EnablePractice", "Enable Practice", true)]
    [BoolDisplay("EnableRemedial", "Enable Remedial", true)]
    [StringFieldDisplay("FixedPracticeTrials", "Practice Lengths", "2, 2, 3")]
    [StringFieldDisplay("FixedRemedialTrials", "Remedial Lengths", "2, 2, 3")]
    [BoolDisplay("IncludeFeedbackTimeInReactionTime", "Include Feedback Time In Reaction Time", false)]
    [BoolDisplay("IsComplex", "Complex Span", false)]
    [BoolDisplay("CanSelectDuplicate", "Can Select A Block Twice", false)]
    [BoolDisplay("UsingDragMode", "Drag Mode", false)]
    [BoolDisplay("ShowComplexPercentage", "Show Complex Percentage", false)]
    [DoubleFieldDisplay("WaitAboveTime", "Wait Above Time", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ITIDelay", "ITI Delay", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("SelectionTime", "Selection Time", 10, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("DemoStartDelay", "Demo Start Delay", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("BetweenCueDelay", "Between Cue Delay", 0.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("EndDemoDelay", "End Demo Delay", 1, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", 1.5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("DefaultInstructionsTime", "Default Instructions Time", 5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("LongInstructionsBonusTime", "Long Instructions Bonus Time", 5, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("DistractorTimeLimit", "Distractor Time Limit", 5, 0, double.MaxValue, "s")]
    [BoolDisplay("FlipStimHorizontal", "Flip Stimulus Horizontally", false)]
    [BoolDisplay("FlipStimVertical", "Flip Stimulus Vertically", false)]
    [BoolDisplay("UsingRemedial", "Using Remedial", true)]
    [IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 1, 0, int.MaxValue)]
    public class EFMatCorsiTaskStageInfo : GeneralBatteryStageInfo
    {
        // The type caption is fixed; the other two display properties return the inherited
        // StageLabel.
        public override string DisplayStageTypeText => "EFMat Corsi Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        // The SkinType dropdown defaults to value 0 and offers only the choices GetSkinType
        // returns. TaskOnlyType defaults to value 1.
        [DisplayInputField("SkinType")] public SkinType SkinType { get; set; }
        [DisplayInputField("TaskOnlyType")] public EFMatCorsiTaskConfig.TaskOnlyType TaskOnlyType { get; set; }
        // Both tutorial switches default to false, while practice and remedial default to true.
        [DisplayInputField("EnableNewTutorial")] public bool EnableNewTutorial { get; set; }
        [DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; }
        [DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; }
        [DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; }
        // Both are comma-separated lengths kept as raw text, defaulting to "2, 2, 3", which means
        // three trials of lengths 2, 2 and 3.
        [DisplayInputField("FixedPracticeTrials")] public string FixedPracticeTrials { get; set; }
        [DisplayInputField("FixedRemedialTrials")] public string FixedRemedialTrials { get; set; }
        [DisplayInputField("IncludeFeedbackTimeInReactionTime")] public bool IncludeFeedbackTimeInReactionTime { get; set; }
        // Complex span, duplicate selection, drag mode and complex percentage all default to
        // false.
        [DisplayInputField("IsComplex")] public bool IsComplex { get; set; }
        [DisplayInputField("CanSelectDuplicate")] public bool CanSelectDuplicate { get; set; }
        [DisplayInputField("UsingDragMode")] public bool UsingDragMode { get; set; }
        [DisplayInputField("ShowComplexPercentage")] public bool ShowComplexPercentage { get; set; }
        // All timings are doubles in seconds with a floor of 0. SelectionTime defaults to 10 s,
        // BetweenCueDelay to 0.5 s and FeedbackDuration to 1.5 s. The two instruction times and
        // DistractorTimeLimit default to 5 s, and the rest default to 1 s.
        [DisplayInputField("WaitAboveTime")] public double WaitAboveTime { get; set; }
        [DisplayInputField("ITIDelay")] public double ITIDelay { get; set; }
        [DisplayInputField("SelectionTime")] public double SelectionTime { get; set; }
        [DisplayInputField("DemoStartDelay")] public double DemoStartDelay { get; set; }
        [DisplayInputField("BetweenCueDelay")] public double BetweenCueDelay { get; set; }
        [DisplayInputField("EndDemoDelay")] public double EndDemoDelay { get; set; }
        [DisplayInputField("FeedbackDuration")] public double FeedbackDuration { get; set; }
        [DisplayInputField("DefaultInstructionsTime")] public double DefaultInstructionsTime { get; set; }
        [DisplayInputField("LongInstructionsBonusTime")] public double LongInstructionsBonusTime { get; set; }
        [DisplayInputField("DistractorTimeLimit")] public double DistractorTimeLimit { get; set; }
        [DisplayInputField("FlipStimHorizontal")] public bool FlipStimHorizontal { get; set; }
        [DisplayInputField("FlipStimVertical")] public bool FlipStimVertical { get; set; }
        // UsingRemedial (default true) is a setting separate from EnableRemedial, and both exist
        // side by side here.
        [DisplayInputField("UsingRemedial")] public bool UsingRemedial { get; set; }
        // An integer count with default 1, bounded from 0 to int.MaxValue.
        [DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }

        // Shown under its own group title. The editor offers only the two types named in
        // AppendSelection, CorsiLivesAlgorithm and CorsiBlocksCustomTrialLength.
        [PropertyGroupTitle("Algorithm")]
        [AppendSelection(typeof(CorsiLivesAlgorithm), typeof(CorsiBlocksCustomTrialLength))]
        public ICorsiBlocksAlgorithm Algorithm { get; set; }

        // Shown under its own group title, with the choice limited to CorsiBlocksDefaultSequences
        // and CorsiBlocksCustomSequences.
        [PropertyGroupTitle("Sequence")]
        [AppendSelection(typeof(CorsiBlocksDefaultSequences), typeof(CorsiBlocksCustomSequences))]
        public ICorsiBlocksSequence Sequence { get; set; }

        // Named by string from the SkinType dropdown attribute, so renaming this method breaks
        // that link. Take(4) keeps only the first four enum choices and drops any later ones. If
        // the enum has fewer than four, all of them are returned.
        public static List<ValueNamePair> GetSkinType() => EnumChoices<SkinType>().Take(4).ToList();
        // Offers every TaskOnlyType value with no trimming; the TaskOnlyType attribute refers to
        // this method by name.
        public static List<ValueNamePair> GetTaskOnlyType() => EnumChoices<EFMatCorsiTaskConfig.TaskOnlyType>();
    }
}

/*
 * Declares the editable settings for a multi-task stage. The class attributes register each
 * setting key with its on-screen label, default and, for numbers, range and unit. Each property's
 * DisplayInputField attribute binds it to one of those keys. The class holds values only and runs
 * no task logic; the display strings return StageLabel or a fixed type name.
 */
using System;
using BGC.Parameters;
using Downloadable;
using UnityEngine;

namespace Stimuli
{
    // Keys and labels do not line up one to one. EnablePractice is shown as "Enable Tutorial
    // Edge", EnableRemedial as "Enable Tutorial Mix", EnableRemedial2 as "Enable Practice 1-5" and
    // PracticeTrials2 as "Remedial Trials". To find a setting, go by its key string and not by its
    // label.
    [PropertyChoiceTitle("MultiTask", "NewMuriMultiTask")]
    [PropertyChoiceInfo("Multi Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "NewMuriMultiTask")]
    [StringFieldDisplay("DatasetId", "Dataset Id", "default")]
    [BoolDisplay("EnableAssessment", "EnableAssessment", true)]
    [BoolDisplay("EnableTutorial", "Enable Tutorial Color", true)]
    [BoolDisplay("EnableTutorial2", "Enable Tutorial Shape", true)]
    [BoolDisplay("EnablePractice", "Enable Tutorial Edge", true)]
    [BoolDisplay("EnablePractice2", "Enable Tutorial Direction", true)]
    [BoolDisplay("EnableRemedial", "Enable Tutorial Mix", true)]
    [BoolDisplay("EnableRemedial2", "Enable Practice 1-5", true)]
    [BoolDisplay("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]
    [DoubleFieldDisplay("StimDuration", "Stim Duration", 2,0, double.MaxValue, "s")]
    [DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", .5,0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ITIDuration", "ITI Duration", 1.3f, 0, double.MaxValue, "s")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Response Timeout Time", 1,0, double.MaxValue, "s")]
    [IntFieldDisplay("FixationDuration","Fixation Duration",1)]
    [BoolDisplay("FixedStimDuration","Fixed Stim Duration", false)]
    [IntFieldDisplay("PracticeErrorsForRemedial", "Practice Errors For Remedial", 1)]
    [DoubleFieldDisplay("StimScale", "Stimulus Scale", 1, 0, Double.MaxValue, "")]
    [DoubleFieldDisplay("StimDistanceFromCenter", "Stimuli Distance From Center", 800, 0, Double.MaxValue, "px")]
    [BoolDisplay("TaskOnly", "Task Only",false)]
    [StringFieldDisplay("Trials", "Trials", "")]
    [StringFieldDisplay("PracticeTrials", "Practice Trials", "3, 12")]
    [StringFieldDisplay("PracticeTrials2", "Remedial Trials", "16, 20")]
    [BoolDisplay("EnableCloseButton", "Enable Close Button",false)]
    public class NewMuriMultiTaskStageInfo : GeneralBatteryStageInfo, NewMuri.INewMURICloseButtonValue
    {
        // The type text is fixed, while DisplayText and DisplayName both return StageLabel, whose
        // registered default is NewMuriMultiTask.
        public override string DisplayStageTypeText => "Multi Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
        // Bound to the DatasetId key, which defaults to the text "default".
        [DisplayInputField("DatasetId")]public string DatasetId { get; set; }
        // Shown as an inline property group rather than a single field, so it has no entry in the
        // class-level attribute list.
        [DisplayPropertyGroupInline("TrialJsonFile", "Trial JSON File")]
        public DownloadableJsonFile TrialJsonFile { get; set; }
        [BGC.Parameters.DisplayInputField("TaskOnly")] public bool TaskOnly
        { get; set; }
        [BGC.Parameters.DisplayInputField("EnableAssessment")] public bool EnableAssessment { get; set; }
        [BGC.Parameters.DisplayInputField("EnableTutorial")] public bool EnableTutorial { get; set; } 
        [BGC.Parameters.DisplayInputField("EnableTutorial2")] public bool EnableTutorial2 { get; set; } 
        [BGC.Parameters.DisplayInputField("EnablePractice")] public bool EnablePractice { get; set; } 
        [BGC.Parameters.DisplayInputField("EnablePractice2")] public bool EnablePractice2 { get; set; } 
        [BGC.Parameters.DisplayInputField("EnableRemedial")] public bool EnableRemedial { get; set; } 
        [BGC.Parameters.DisplayInputField("EnableRemedial2")] public bool EnableRemedial2 { get; set; } 
        [BGC.Parameters.DisplayInputField("TutorialMode")] public bool TutorialMode { get; set; }
        // Durations carry the unit "s" and are at least 0. The defaults are ITIDuration 1.3,
        // StimDuration 2, ResponseTimeoutTime 1 and FeedbackDuration 0.5.
        [BGC.Parameters.DisplayInputField("ITIDuration")] public double ITIDuration { get; set; }
        [BGC.Parameters.DisplayInputField("StimDuration")] public double StimDuration { get; set; }
        [BGC.Parameters.DisplayInputField("ResponseTimeoutTime")] public double ResponseTimeoutTime { get; set; }
        [BGC.Parameters.DisplayInputField("FeedbackDuration")] public double FeedbackDuration { get; set; }
        [BGC.Parameters.DisplayInputField("FixationDuration")] public double FixationDuration { get; set; }
        [BGC.Parameters.DisplayInputField("FixedStimDuration")] public bool FixedStimDuration { get; set; }
        
        // A sub-group whose only selectable type is MuriFeedbackSettings, so it carries that
        // type's own settings.
        [BGC.Parameters.PropertyGroupTitle("Feedback Settings", "")]
        [AppendSelection(typeof(NewMuri.MuriFeedbackSettings))]
        public NewMuri.MuriFeedbackSettings FeedbackSettings { get; set; }
        // Trials defaults to empty text, while PracticeTrials and PracticeTrials2 default to
        // comma-separated lists ("3, 12" and "16, 20"). This class keeps them as raw strings and
        // does no parsing.
        [BGC.Parameters.DisplayInputField("Trials")] public string Trials { get; set; }
        [DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }
        [DisplayInputField("PracticeTrials2")] public string PracticeTrials2 { get; set; }
        // Registered with a default of 1.
        [DisplayInputField("PracticeErrorsForRemedial")] public int PracticeErrorsForRemedial { get; set; }
        [DisplayInputField("StimScale")] public double StimScale { get; set; }
        // StimDistanceFromCenter is in px with a default of 800, and StimScale is unitless with a
        // default of 1. Both are bounded below by 0.
        [DisplayInputField("StimDistanceFromCenter")] public double StimDistanceFromCenter { get; set; }
        // The constructor sets nothing, so each property holds its C# default (false, 0 or null)
        // until it is assigned.
        public NewMuriMultiTaskStageInfo()
        {
            
        }
        // Bound to the EnableCloseButton key, which defaults to false.
        [DisplayInputField("EnableCloseButton")] public bool EnableCloseButton { get; set; }
    }
}

/*
 * Holds the editable settings for an MNRead stage. The class attributes declare each field's label
 * and default: 2 s feedback, a 600 s response timeout, and tutorial and assessment off. The
 * DisplayInputField and DisplayPropertyGroupInline attributes bind the properties to those keys.
 */
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ItemSelector;
using Algorithm.ValueSource;
using BGC.Parameters;
using BGC.Scripting;
using Downloadable;
using GoNoGo;
using MNRead;
using UnityEngine;

namespace Stimuli
{
    [PropertyChoiceTitle("MNRead Task", "MNReadTask")]
    [PropertyChoiceInfo("MNRead Task")]
    [StringFieldDisplay(nameof(StageLabel), "Stage Label", "MNRead Task")]
    [BoolDisplay(nameof(EnableTutorial), "Enable Tutorial", false)]
    [BoolDisplay(nameof(EnableAssessment), "Enable Assessment", false)]
    [StringFieldDisplay("TaskURL", "Task Data URL", "")]
    [DoubleFieldDisplay("FeedbackTime", "Feedback Time", defaultValue: 2f, max: double.MaxValue, min: double.MinValue, units: "s")]
    [DoubleFieldDisplay("ResponseTimeoutTime", "Time to Respond", defaultValue: 600f, max: double.MaxValue, min: double.MinValue, units: "s")]
    public class MNReadTaskStageInfo : GeneralBatteryStageInfo
    {
        /// <summary>
        /// The list text and the name both show the editable stage label, while the type text stays
        /// fixed.
        /// </summary>
        public override string DisplayStageTypeText => "MNRead Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
        
        // these values are automatically populated from the PropertyChoice and StringField display attributes
        
        [DisplayInputField("FeedbackTime")]
        public double FeedbackTime { get; set; }
        
        /// <summary>
        /// Read in seconds, per the "s" unit on its display attribute, and accepted across the full
        /// double range.
        /// </summary>
        [DisplayInputField("ResponseTimeoutTime")]
        public double ResponseTimeoutTime { get; set; }
        
        /// <summary>
        /// Downloaded raw task data, shown inline under the "TaskData" key.
        /// </summary>
        [DisplayPropertyGroupInline("TaskData", "Task Data URL")]
        public DownloadableFileRaw TaskData { get; set; }
        
        [DisplayInputField("EnableTutorial")]
        public bool EnableTutorial { get; set; }
        
        [DisplayInputField("EnableAssessment")]
        public bool EnableAssessment { get; set; }
    }
}

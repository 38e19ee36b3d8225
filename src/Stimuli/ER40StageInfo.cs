/*
 * Holds the editable settings of the ER40 task stage: practice and assessment rounds per stimulus,
 * allowed practice errors, cue and response times, and a tutorial switch. It always reports its
 * values as valid, adds nothing to the input rectifier and registers the ER40 module type.
 */
using System.Collections.Generic;
using BGC.Parameters;
using UnityEngine;

namespace Stimuli
{
    /// <summary>
    /// Cue and response times are doubles in seconds, with defaults of 10 and 15 and the further
    /// arguments 5 and 60 on each.
    /// </summary>
    [PropertyChoiceInfo("The ER40 Task")]
    [PropertyChoiceTitle("ER40 Task", "ER40Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "ER40 Task")]
    [IntFieldDisplay("PracticeRoundsPerStim", "Practice Rounds Per Stim", 1)]
    [IntFieldDisplay("AssessmentRoundsPerStim", "Assessment Rounds Per Stim", 16)]
    [IntFieldDisplay("PracticeNumberOfPossibleErrors", "Practice Number of Possible Errors", 3)]
    [DoubleFieldDisplay("CueTime", "Cue Time", 10, 5, 60, "s" )]
    [DoubleFieldDisplay("ResponseTime", "Response Time", 15, 5, 60, "s" )]
    [BoolDisplay("EnableTutorial", "Enable Tutorial", true)]
    public class ER40StageInfo : GeneralBatteryStageInfo
    {
        [DisplayInputField("PracticeRoundsPerStim")]
        public int PracticeRoundsPerStim { get; set; }
        
        [DisplayInputField("AssessmentRoundsPerStim")]
        public int AssessmentRoundsPerStim { get; set; }
        
        [DisplayInputField("PracticeNumberOfPossibleErrors")]
        public int PracticeNumberOfPossibleErrors { get; set; }
        
        [DisplayInputField("CueTime")]
        public double CueTime { get; set; }
        
        [DisplayInputField("ResponseTime")]
        public double ResponseTime { get; set; }
        
        [DisplayInputField("EnableTutorial")]
        public bool EnableTutorial { get; set; }
        
        public override string DisplayStageTypeText => "ER40 Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
        /// <summary>
        /// No check is made, so any combination of the stored values passes.
        /// </summary>
        public override bool CurrentValuesValid()
        {
            return true;
        }

        public override void UpdateStateVarRectifier(InputRectificationContainer rectifier)
        {
        }

        /// <summary>
        /// Adds exactly one entry, ModuleType.ER40, to the caller's collection.
        /// </summary>
        public override void PopulateModuleTypes(ICollection<ModuleType> moduleTypes)
        {
            moduleTypes.Add(ModuleType.ER40);
        }
    }
}

/*
 * Declares the editable settings for a PolyRules stage; PolyRulesTaskBootstrapper reads them to
 * build its task config. The class attributes register keys, labels, defaults and ranges, and the
 * properties bind to those keys. Polymorphic properties offer fixed lists of concrete types. The
 * input-method dropdown gets its choices by calling the static GetInputMethodChoices by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using Downloadable;
using PolyRules;
using PolyRulesGoNoGo.Shared;
using BGC.Scripting;
namespace Stimuli
{
    // Defaults: 20 trials, a 15 s trial timeout and 15 s stimulus display, swaps every 2 to 4
    // trials, and a swap animation of 0.5 with curvature 0.3.
    [BGC.Parameters.PropertyChoiceTitle("PolyRules Task", "PolyRulesTask")]
    [BGC.Parameters.PropertyChoiceInfo("PolyRules Task")]
    [BGC.Parameters.StringFieldDisplay("StageLabel", "Stage Label", "PolyRules Task")]
    [BGC.Parameters.StringFieldDisplay("DatasetId", "Dataset ID", "default")]
    [BGC.Parameters.IntFieldDisplay("NumTrials", "Number of Trials", 20, 1, Int32.MaxValue, "")]
    [BGC.Parameters.BoolDisplay("TutorialMode", "Tutorial Mode (requires parallel tutorial task)", false)]
    [BGC.Parameters.IntFieldDisplay("TimeOutDuration", "Trial Time Out", 15,0, Int32.MaxValue, "s")]
    [BGC.Parameters.DoubleFieldDisplay("StimulusDisplayTime", "Stimulus Display Time", 15, 0, Double.MaxValue, "s")]
    [BGC.Parameters.IntFieldDisplay("MinTrialsBetweenSwaps", "Min # Trials Between Swaps", 2, 1, Int32.MaxValue, "")]
    [BGC.Parameters.IntFieldDisplay("MaxTrialsBetweenSwaps", "Max # Trials Between Swaps", 4, 1, Int32.MaxValue, "")]
    [BGC.Parameters.DoubleFieldDisplay("SwapDuration", "Swap Animation Duration", 0.5, 0, Double.MaxValue, "")]
    [BGC.Parameters.DoubleFieldDisplay("SwapCurvature", "Swap Animation Curvature", 0.3, 0, Double.MaxValue, "")]
    [BGC.Parameters.EnumDropdownDisplay("PolyRulesInputMethod", "Input Method", 0, "GetInputMethodChoices", new object[0])]
    [BGC.Parameters.DoubleFieldDisplay("AccuracyScoringAlpha", "Accuracy Scoring: Alpha", 0.806566531629)]
    [BGC.Parameters.BoolDisplay("ShowSessionDebug", "Debug: Show Session Time", false)]
    
    public class PolyRulesTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "PolyRules Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
        // Registered under the key TrialDataUrl rather than its property name. The bootstrapper
        // reads its ProcessedData only when its URL is non-blank.
        [DisplayPropertyGroupInline("TrialDataUrl", "Trial Data JSON (for testing only)")] public DownloadableJsonFile TrialDataOverride { get; set; }
        [BGC.Parameters.DisplayInputField("DatasetId")] public string DatasetId { get; set; }
        // Trial generation is either fixed or random, chosen from the two listed property types.
        [BGC.Parameters.AppendSelection(typeof(PolyRules.FixedTrialGenerationProperties), typeof(PolyRules.RandomTrialGenerationProperties))]
        [BGC.Parameters.PropertyGroupTitle("Trial Generation", "")]
        public PolyRules.ITrialGenerationProperties TrialGeneration { get; set; }
        [BGC.Parameters.DisplayInputField("TutorialMode")] public bool TutorialMode { get; set; }
        [BGC.Parameters.DisplayInputField("TimeOutDuration")] public double TimeOutDuration { get; set; }
        [BGC.Parameters.DisplayInputField("StimulusDisplayTime")] public double StimulusDisplayTime { get; set; }
        // Bound to the key PolyRulesInputMethod, whose dropdown defaults to the enum value whose
        // integer is 0.
        [BGC.Parameters.DisplayInputField("PolyRulesInputMethod")] public PolyRules.PolyRulesInputMethod InputMethod { get; set; }
        [BGC.Parameters.DisplayInputField("MinTrialsBetweenSwaps")] public int MinTrialsBetweenSwaps { get; set; }
        [BGC.Parameters.DisplayInputField("MaxTrialsBetweenSwaps")] public int MaxTrialsBetweenSwaps { get; set; }
        [BGC.Parameters.DisplayInputField("SwapDuration")] public double SwapDuration { get; set; }
        [BGC.Parameters.DisplayInputField("SwapCurvature")] public double SwapCurvature { get; set; }
        [BGC.Parameters.DisplayInputField("AccuracyScoringAlpha")] public double AccuracyScoringAlpha { get; set; }
        // The termination rule set comes from the shared PolyRulesGoNoGo types, either the default
        // rules or custom ones.
        [BGC.Parameters.AppendSelection(typeof(DefaultTerminationRules), typeof(CustomTerminationRules))]
        [BGC.Parameters.PropertyGroupTitle("Termination Rules", "")]
        public PolyRulesGoNoGo.Shared.ITerminationRules TerminationRules { get; set; }

        // Either the null or the general session-timed properties. The bootstrapper passes this
        // object into the task config and logs its repeat and continue flags when the task ends.
        [BGC.Parameters.AppendSelection(typeof(CoreSessionTimer.NullSessionTimedTaskProperties), typeof(CoreSessionTimer.GeneralSessionTimedTaskProperties))]
        [BGC.Parameters.PropertyGroupTitle("Session Timer Properties", "")]
        public CoreSessionTimer.ISessionTimedTaskProperties SessionTimedTaskProperties { get; set; }

        [BGC.Parameters.DisplayInputField("ShowSessionDebug")] public bool ShowSessionDebug { get; set; }
        // Builds one choice per enum value in the order Enum.GetValues returns them, pairing each
        // value's integer with its name; for example, a member equal to 1 named Foo yields (1,
        // "Foo"). The EnumDropdownDisplay attribute names this method as a string and passes no
        // arguments, so the method must keep this name and stay parameterless.
        public static List<BGC.Parameters.ValueNamePair> GetInputMethodChoices()
        {
            return Enumerable.Cast<PolyRulesInputMethod>(Enum.GetValues(typeof(PolyRulesInputMethod))).Select(x => new BGC.Parameters.ValueNamePair((int)x, x.ToString())).ToList();
        }
    }
}

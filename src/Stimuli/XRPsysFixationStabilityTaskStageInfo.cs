/*
 * Declares the settings of the fixation-stability stage, each with its editor label, default,
 * bounds and unit, and the properties that store them. The bootstrapper reads these properties:
 * the durations and radii go into the task config or the shared context, and the scotoma choice is
 * passed on as an object.
 */
using Algorithm;
using BGC.Parameters;
using Serialization.Migration;
using UnityEngine;

namespace Stimuli
{
    // The first string of each field attribute is the key used by DisplayInputField below; every
    // duration is in milliseconds with a lower bound of 0, and the two radii are in degrees of
    // visual angle, defaulting to 2.0 and 0.0.
    [PropertyChoiceInfo("XRPsys Fixation Stability")]
    [PropertyChoiceTitle("XRPsys: Fixation Stability", "XRPsysFixationStability", ChoiceRenderingModifier.Normal)]
    [StringFieldDisplay("StageLabel", "Stage Label", "Fixation Stability Task")]
    [IntFieldDisplay("InterTrialIntervalDurationMS", "Inter-trial Interval Duration", 750, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("DurableFixationTimeMS", "Durable Fixation Time", 500, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("AttentionCueDurationMS", "Attention Cue Duration", 200, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("ForceStimulusDurationMS", "Force Stimulus Duration", 500, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("StimulusFlickerDurationMinimumMS", "Stimulus Flicker Duration Minimum", 3000, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("StimulusFlickerDurationMaximumMS", "Stimulus Flicker Duration Maximum", 5000, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("StimulusFlickerDurationStepSizeMS", "Stimulus Flicker Duration Step Size", 500, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("StimulusFlickerOnDurationMS", "Stimulus Flicker On Duration", 500, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("StimulusFlickerOffDurationMS", "Stimulus Flicker Off Duration", 500, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("PostStimBlankMS", "Post-Stim Blank", 0, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("FeedbackDuration", "Feedback Duration", 200, 0, int.MaxValue, "ms")]
    [DoubleFieldDisplay("FixationRadius", "Fixation Radius (in visual angle)", 2.0, 0, double.MaxValue, "degrees")]
    [DoubleFieldDisplay("CentralFixationDeadzoneRadius", "Central Fixation Deadzone Radius (in visual angle)", 0.0, 0, double.MaxValue, "degrees")]

    public class XRPsysFixationStabilityTaskStageInfo : GeneralBatteryStageInfo
    {
        // Both the list text and the name come from the stage label, which defaults to Fixation
        // Stability Task.
        public override string DisplayStageTypeText => "XRPsys Fixation Stability Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        #region Display Options

        // The field key InterTrialIntervalDurationMS differs from this property name, and the
        // bootstrapper publishes this value under the key iTIDuration.
        [DisplayInputField("InterTrialIntervalDurationMS")]
        public int ITIDurationMS { get; set; }

        [DisplayInputField("DurableFixationTimeMS")]
        public int DurableFixationTimeMS { set; get; }

        [DisplayInputField("AttentionCueDurationMS")]
        public int AttentionCueDurationMS { set; get; }

        [DisplayInputField("ForceStimulusDurationMS")]
        public int ForceStimulusDurationMS { set; get; }

        // With the defaults, flicker duration ranges from 3000 to 5000 ms in 500 ms steps, with
        // 500 ms on and 500 ms off.
        [DisplayInputField("StimulusFlickerDurationMinimumMS")]
        public int StimulusFlickerDurationMinimumMS { set; get; }

        [DisplayInputField("StimulusFlickerDurationMaximumMS")]
        public int StimulusFlickerDurationMaximumMS { set; get; }

        [DisplayInputField("StimulusFlickerDurationStepSizeMS")]
        public int StimulusFlickerDurationStepSizeMS { set; get; }

        [DisplayInputField("StimulusFlickerOnDurationMS")]
        public int StimulusFlickerOnDurationMS { set; get; }

        [DisplayInputField("StimulusFlickerOffDurationMS")]
        public int StimulusFlickerOffDurationMS { set; get; }

        [DisplayInputField("PostStimBlankMS")]
        public int PostStimBlankMS { set; get; }

        // Bound to the FeedbackDuration field, whose default is 200 ms, and copied into the task
        // config as FeedbackDuration.
        [DisplayInputField("FeedbackDuration")]
        public int FeedbackDurationMS { set; get; }
        #endregion
        #region Scotoma Properties
        // Offers two choices, no scotoma or scotoma properties, and the chosen object reaches the
        // task config unchanged.
        [AppendSelection(typeof(XRPsysNoScotomaProperties), typeof(XRPSysScotomaProperties))]
        [PropertyGroupTitle("Scotoma Properties", "")]
        public IXRPsysScotomaProperties ScotomaProperties { set; get; }
        #endregion
        #region Task Specific Properties
        [DisplayInputField("FixationRadius")]
        public double FixationRadius { get; set; }

        // Defaults to 0.0 degrees, which is also its lower bound.
        [DisplayInputField("CentralFixationDeadzoneRadius")]
        public double CentralFixationDeadzoneRadius { get; set; }
        #endregion
    }
}

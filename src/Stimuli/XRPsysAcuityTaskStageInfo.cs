/*
 * Describes one acuity task stage as edited in the battery. It stores timing durations in
 * milliseconds, a correct/incorrect feedback flag, and scotoma size in visual degrees with an RGBA
 * color in 0 to 1. It also stores a choice among nine difficulty algorithms and value sources for
 * stimulus size and contrast. The bootstrapper publishes the timings as context resources and
 * passes the algorithm, both value sources and the feedback flag into the task config.
 */
#nullable enable
using System;
using Algorithm;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ValueSource;
using BGC.Parameters;
using UnityEngine;
using XRPsysAcuity;
using XRPsysCSF;

namespace Stimuli
{
    [PropertyChoiceTitle("XRPsys: Acuity Task", "XRPsysAcuityTask")]
    [PropertyChoiceInfo("XRPsys Acuity Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Acuity Task")]
    [IntFieldDisplay("InterTrialIntervalDuration", "Inter-trial Interval Duration", 750, 0, Int32.MaxValue, "ms")]
    [IntFieldDisplay("DurableFixationTimeMS", "Durable Fixation Time", 500, 0, Int32.MaxValue, "ms")]
    [IntFieldDisplay("StimulusDurationMS", "Stimulus Duration", 200, 0, Int32.MaxValue, "ms")]
    [IntFieldDisplay("AttentionCueDurationMS", "Attention Cue Duration", 500, 0, Int32.MaxValue, "ms")]
    [IntFieldDisplay("PostFixationMS", "Post Fixation Time", 200, 0, Int32.MaxValue, "ms")]
    [IntFieldDisplay("FeedbackDuration", "Feedback Duration", 200, 0, Int32.MaxValue, "ms")]
    [BoolDisplay("UseCorrectIncorrect", "Use Correct/Incorrect", false)]
    [BoolDisplay("UseScotoma", "Scotoma Enabled", false)]
    [DoubleFieldDisplay("ScotomaWidth", "Scotoma Width (in Visual Angles)", 0, 0, Double.MaxValue, "degrees")]
    [DoubleFieldDisplay("ScotomaHeight", "Scotoma Height (in Visual Angles)", 0, 0, Double.MaxValue, "degrees")]
    [DoubleFieldDisplay("ScotomaRed", "Scotoma Red", 0, 0, 1, "")]
    [DoubleFieldDisplay("ScotomaGreen", "Scotoma Green", 0, 0, 1, "")]
    [DoubleFieldDisplay("ScotomaBlue", "Scotoma Blue", 0, 0, 1, "")]
    [DoubleFieldDisplay("ScotomaAlpha", "Scotoma Alpha", 0, 0, 1, "")]
    public class XRPsysAcuityTaskStageInfo : GeneralBatteryStageInfo
    {
        public override string DisplayStageTypeText => "XRPsys Acuity Task";
        /// <summary>
        /// Both display texts return StageLabel, whose editor default is Acuity Task.
        /// </summary>
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;
        
        /// <summary>
        /// Display keys need not match property names: InterTrialIntervalDuration binds to
        /// ITIDurationMS, which the bootstrapper publishes under iTIDuration.
        /// </summary>
        [DisplayInputField("InterTrialIntervalDuration")]
        public int ITIDurationMS { get; set; }
        
        /// <summary>
        /// Every duration field here accepts 0 as its lower bound. The defaults range from 200 ms
        /// up to 750 ms for the inter-trial interval.
        /// </summary>
        [DisplayInputField("DurableFixationTimeMS")]
        public int DurableFixationTimeMS { get; set; }
        
        [DisplayInputField("StimulusDurationMS")]
        public int StimulusDurationMS { get; set; }
        
        [DisplayInputField("AttentionCueDurationMS")]
        public int AttentionCueDurationMS { get; set; }
        
        /// <summary>
        /// The key PostFixationMS binds to PostFixationBlankMS, which is published under
        /// PostFixationBlankDuration.
        /// </summary>
        [DisplayInputField("PostFixationMS")]
        public int PostFixationBlankMS { get; set; }

        [DisplayInputField("FeedbackDuration")]
        public int FeedbackDuration { get; set; }
        
        [DisplayInputField("UseCorrectIncorrect")]
        public bool UseCorrectIncorrect { get; set; }
        
        [DisplayInputField("UseScotoma")]
        public bool UseScotoma { get; set; }
        
        /// <summary>
        /// Width and height are in degrees of visual angle, with a floor of 0 and a default of 0.
        /// </summary>
        [DisplayInputField("ScotomaWidth")]
        public double ScotomaWidth { get; set; }
        
        [DisplayInputField("ScotomaHeight")]
        public double ScotomaHeight { get; set; }
        
        /// <summary>
        /// Each color channel, including alpha, is a fraction bounded to 0 through 1 and defaults
        /// to 0.
        /// </summary>
        [DisplayInputField("ScotomaRed")]
        public double ScotomaRed { get; set; }
        
        [DisplayInputField("ScotomaGreen")]
        public double ScotomaGreen { get; set; }
        
        [DisplayInputField("ScotomaBlue")]
        public double ScotomaBlue { get; set; }
        
        [DisplayInputField("ScotomaAlpha")]
        public double ScotomaAlpha { get; set; }

        /// <summary>
        /// The editor offers exactly these nine algorithm types. The bootstrapper initializes
        /// whichever one is chosen before building the task config.
        /// </summary>
        [AppendSelection(
            typeof(AcuitySimpleStaircaseAlgorithm),
            typeof(AcuityStandardProgressionAlgorithm), 
            typeof(AcuityStandardProgressionMaxErrorsAlgorithm), 
            typeof(AcuityBlockAccuracyAlgorithm), 
            typeof(AcuityLivesDifficultyAlgorithm),
            typeof(AcuityOnlineWeightedAccuracyAlgorithm),
            typeof(AcuityRecencyWeightedAccuracyAlgorithm),
            typeof(AcuityFixedTrialsAlgorithm),
            typeof(AcuityFixedDifficultyAlgorithm))]
        public IAdaptiveDifficultyAlgorithm Algorithm { get; set; }
        
        /// <summary>
        /// The bootstrapper calls InitializeValueSources with the chosen algorithm before copying
        /// this source and the contrast source into the task config.
        /// </summary>
        [PropertyGroupTitle("Size")]
        [ValueSourceSelection]
        public IValueSource SizeValueSource { get; set; }
        
        [PropertyGroupTitle("Contrast")]
        [ValueSourceSelection]
        public IValueSource ContrastValueSource { get; set; }
    }
}

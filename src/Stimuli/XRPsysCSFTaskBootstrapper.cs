/*
 * Builds and starts the CSF contrast task from a stage's saved settings. The bootstrapper first
 * publishes the eye-tracker objects and several millisecond durations into a context tied to the
 * stage-info type. CreateController then turns the stage info into a task config, initializing the
 * chosen difficulty algorithm and attaching it to the contrast value source before both go to the
 * controller. The stage-info class declares the editable fields and their defaults, and migrates
 * version 1 stage JSON to version 2 by moving Gabor orientation and temporal frequency into a
 * Gabor Mode group. The CSF algorithm classes only attach display defaults to existing algorithms.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using BGC.Parameters;
using Stimuli;
using TaskPattern;
using Serialization.Migration;

namespace Stimuli
{
    public class XRPsysCSFTaskBootstrapper : GeneralTaskBootstrapper
    {
        /// <summary>
        /// Holds the most recent config built by CreateTaskConfig; it is overwritten each time a
        /// controller is created.
        /// </summary>
        private XRPsysCSF.XRPsysCSFTaskConfig taskConfig;
        /// <summary>
        /// Casts the general stage info to the CSF type on every access, so running this
        /// bootstrapper with any other stage-info type throws InvalidCastException here.
        /// </summary>
        protected XRPsysCSFTaskStageInfo _cSFStageInfo => (XRPsysCSFTaskStageInfo)dci;

        protected override void SetContextResources(GeneralBatteryStageInfo stageInfo)
        {
            // Entries are stored under the context id for the CSF stage-info type, each under a
            // string key and a generic type; the view elements are cast to the CSF view-elements
            // type, and a different view type throws before any duration is stored.
            Guid dlsrvContextId = GlobalServiceProvider.GetContextId<XRPsysCSFTaskStageInfo>();

            //Initialize and add resources to DLSRV context
            GlobalServiceProvider.AddResourceToContext<EyeTrackerWrapper>(dlsrvContextId, "eyeTrackerProxy", ((XRPsysCSF.XRPsysCSFTaskControllerViewElements)dch).eyeTrackerProxy);
            GlobalServiceProvider.AddResourceToContext<EyeFixationTracker>(dlsrvContextId, "eyeFixationTracker", ((XRPsysCSF.XRPsysCSFTaskControllerViewElements)dch).eyeFixationTracker);
            // These timing values reach the task only through this context, not through the task
            // config; each is stored as the raw millisecond count, for example 200 for the default
            // stimulus duration.
            GlobalServiceProvider.AddResourceToContext<int>(dlsrvContextId, "StimulusDuration", _cSFStageInfo.StimulusDurationMS);
            GlobalServiceProvider.AddResourceToContext<int>(dlsrvContextId, "DurableFixationDuration", _cSFStageInfo.DurableFixationTimeMS);
            GlobalServiceProvider.AddResourceToContext<int>(dlsrvContextId, "AttentionCueDuration", _cSFStageInfo.AttentionCueDurationMS);
            // The key is PostFixationBlankDuration while the value comes from PostFixationBlankMS,
            // whose editor field is named PostFixationMS, so renaming any of the three must keep
            // the other two in mind.
            GlobalServiceProvider.AddResourceToContext<int>(dlsrvContextId, "PostFixationBlankDuration", _cSFStageInfo.PostFixationBlankMS);
            GlobalServiceProvider.AddResourceToContext<int>(dlsrvContextId, "FeedbackDuration", _cSFStageInfo.FeedbackDuration);
        }

        /// <summary>
        /// Configures a Task Config for the task, and returns it.
        /// </summary>
        private XRPsysCSF.XRPsysCSFTaskConfig CreateTaskConfig()
        {
            // The chosen mode option supplies both the behavior object and the left and right
            // counts used in the task config below.
            var gaborModeOption = _cSFStageInfo.GaborProperties.GaborMode;

            // Each Gabor field is copied unchanged from the selected Gabor properties option.
            var gaborConfig = new XRPsysCSF.GaborConfig {
                StimulusSize = _cSFStageInfo.GaborProperties.StimulusSize,
                BackgroundLuminance = _cSFStageInfo.GaborProperties.BackgroundLuminance,
                PeakAmplitude = _cSFStageInfo.GaborProperties.PeakAmplitude,
                GaussianEnvelope = _cSFStageInfo.GaborProperties.GaussianEnvelope,
                SpatialFrequency = _cSFStageInfo.GaborProperties.SpatialFrequency,
                Ramp = _cSFStageInfo.GaborProperties.Ramp,
                Pedestal = _cSFStageInfo.GaborProperties.Pedestal,
                StimLocationX = _cSFStageInfo.GaborProperties.StimLocationX,
                StimLocationY = _cSFStageInfo.GaborProperties.StimLocationY,
            };

			// These are the same objects the stage info holds, so the initialization below changes
			// the stage's own algorithm and value-source instances.
			var algorithm = _cSFStageInfo.Algorithm;
            var contrastY = _cSFStageInfo.ContrastValueSource;

            // Order matters: the algorithm is initialized first, then handed to the contrast value
            // source, and only then is the source initialized, so the source is never initialized
            // without its algorithm attached.
            algorithm.Initialize();
            contrastY.SetAlgorithm(algorithm);
            contrastY.Initialize();

            // Inter-trial bounds are passed through as the stored milliseconds, 1000 and 3000 by
            // default, and the grid separations are narrowed from double to float.
            taskConfig = new XRPsysCSF.XRPsysCSFTaskConfig {
                GaborConfig = gaborConfig,
                GaborModeBehavior = gaborModeOption.BuildBehavior(),

                NumLefts = gaborModeOption.NumLefts,
                NumRights = gaborModeOption.NumRights,

                InterTrialIntervalMinimum = _cSFStageInfo.InterTrialIntervalMinimumMS,
                InterTrialIntervalMaximum = _cSFStageInfo.InterTrialIntervalMaximumMS,

                DifficultyAlgorithm = algorithm,
                ContrastValueSource = contrastY,
                UseCorrectIncorrect = _cSFStageInfo.UseCorrectIncorrect,
                StartAtPreviousThreshold = _cSFStageInfo.StartAtPreviousThreshold,

                GridConfig = new XRPsysCSF.XRPsysCSFTaskGridConfig
                {
                    numSpotsVertical = _cSFStageInfo.GridProperties.NumSpotsVertical,
                    VerticalDegreeSeparation = (float)_cSFStageInfo.GridProperties.VerticalDegreeSeparation,

                    numSpotsHorizontal = _cSFStageInfo.GridProperties.NumSpotsHorizontal,
                    HorizontalDegreeSeparation = (float)_cSFStageInfo.GridProperties.HorizontalDegreeSeparation
                }
            };

            return taskConfig;
        }

        /// <summary>
        /// Each call builds a fresh config, so the algorithm and the value source are initialized
        /// again whenever a controller is created.
        /// </summary>
        protected override ITaskController CreateController()
        {
            // The controller gets the same view elements that SetContextResources cast, together
            // with the newly built task config.
            return new XRPsysCSF.XRPsysCSFTaskController().Configure(
                new XRPsysCSF.XRPsysCSFTaskControllerConfig
                {
                    viewElements = this.dch,
                    taskConfig = CreateTaskConfig(),
                }
            );
        }

        protected override void OnTaskFinished()
        {

        }
    }

    /// <summary>
    /// Registers the CSF stage as version 2 and declares each editable field with its label,
    /// default, lower and upper bound and unit; the first string of each field attribute is the key
    /// a DisplayInputField on a property refers to.
    /// </summary>
    [PropertyChoiceInfo("XRPsys CSF")]
    [PropertyChoiceTitleAttribute("XRPsys: CSF", "XRPsysCSF", ChoiceRenderingModifier.Normal)]
    [StageVersion(2)]
    [StringFieldDisplay("StageLabel", "Stage Label", "CSF Task")]
    [IntFieldDisplay("InterTrialIntervalMinimum", "Inter-trial Interval Minimum", 1000, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("InterTrialIntervalMaximum", "Inter-trial Interval Maximum", 3000, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("DurableFixationTimeMS", "Durable Fixation Time", 500, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("StimulusDurationMS", "Stimulus Duration", 200, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("AttentionCueDurationMS", "Attention Cue Duration", 500, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("PostFixationMS", "Post Fixation Time", 200, 0, int.MaxValue, "ms")]
    [IntFieldDisplay("FeedbackDuration", "Feedback Duration", 200, 0, int.MaxValue, "ms")]
    [BoolDisplay("UseCorrectIncorrect", "Use Correct/Incorrect", true)]
    [BoolDisplay("StartAtPreviousThreshold", "Start New Frequency At Previous Threshold", false)]
    public class XRPsysCSFTaskStageInfo : GeneralBatteryStageInfo
    {
        /// <summary>
        /// Both the list text and the name show the user-entered stage label, which defaults to CSF
        /// Task.
        /// </summary>
        public override string DisplayStageTypeText => "XRPsys CSF Task";
        public override string DisplayText => StageLabel;
        public override string DisplayName => StageLabel;

        #region Display Options

        [DisplayInputField("InterTrialIntervalMinimum")]
        public int InterTrialIntervalMinimumMS { set; get; }

        [DisplayInputField("InterTrialIntervalMaximum")]
        public int InterTrialIntervalMaximumMS { set; get; }

        [DisplayInputField("DurableFixationTimeMS")]
        public int DurableFixationTimeMS { set; get; }

        [DisplayInputField("StimulusDurationMS")]
        public int StimulusDurationMS { set; get; }

        [DisplayInputField("AttentionCueDurationMS")]
        public int AttentionCueDurationMS { set; get; }

        /// <summary>
        /// Bound to the PostFixationMS field, so its stored key differs from this property name.
        /// </summary>
        [DisplayInputField("PostFixationMS")]
        public int PostFixationBlankMS { set; get; }

        [DisplayInputField("FeedbackDuration")]
        public int FeedbackDuration { set; get; }

        [DisplayInputField("UseCorrectIncorrect")]
        public bool UseCorrectIncorrect { set; get; }
        #endregion

        #region Gabor Grid Properties
        /// <summary>
        /// The grid option type listed here is offered as a selection for this property.
        /// </summary>
        [AppendSelection(typeof(GridPropertiesDefault))]
        public IGridPropertiesOption GridProperties { get; set; }
        #endregion

        #region Gabor Properties
        [AppendSelection(typeof(GaborPropertiesDefault))]
        public IGaborPropertiesOption GaborProperties { get; set; }
        #endregion

        #region Algorithm Properties
        /// <summary>
        /// Lists the nine algorithm classes offered for this stage; each is declared at the end of
        /// this file with its CSF defaults.
        /// </summary>
        [AppendSelection(
            typeof(CSFSimpleStaircaseAlgorithm),
            typeof(CSFStandardProgressionAlgorithm),
            typeof(CSFStandardProgressionMaxErrorsAlgorithm),
            typeof(CSFBlockAccuracyAlgorithm),
            typeof(CSFLivesDifficultyAlgorithm),
            typeof(CSFOnlineWeightedAccuracyAlgorithm),
            typeof(CSFRecencyWeightedAccuracyAlgorithm),
            typeof(CSFFixedTrialsAlgorithm),
            typeof(CSFFixedDifficultyAlgorithm)
            )]
        public Algorithm.AdaptiveDifficultyAlgorithm.IAdaptiveDifficultyAlgorithm Algorithm { get; set; }

        /// <summary>
        /// Copied into the task config next to the algorithm; its attribute default is false.
        /// </summary>
        [DisplayInputField("StartAtPreviousThreshold")]
        public bool StartAtPreviousThreshold { set; get; }

        #endregion

        #region Value Source Properties
        /// <summary>
        /// The contrast source is chosen through the value-source selector and receives the
        /// difficulty algorithm in CreateTaskConfig.
        /// </summary>
        [PropertyGroupTitle("Contrast", "")]
        [Algorithm.ValueSource.ValueSourceSelection]
        public Algorithm.ValueSource.IValueSource ContrastValueSource { get; set; }

        #endregion


        /// <summary>
        /// Runs on stage JSON tagged as version 1 to bring it to version 2, the version the class
        /// is marked with.
        /// </summary>
        [StageMigration(2)]
        static void MigrateV1ToV2_GaborModeToPropertyGroup(LightJson.JsonObject stage)
        {
            // Stages without a Gabor Properties entry, or where that entry is not a JSON object,
            // are left unchanged.
            if (!stage.ContainsKey("Gabor Properties")) return;
            if (!stage["Gabor Properties"].IsJsonObject) return;
            LightJson.JsonObject GaborProps = stage["Gabor Properties"].AsJsonObject;

            // A Gabor Mode key means the stage already has the new layout, so the migration stops
            // rather than converting it twice.
            if (GaborProps.ContainsKey("Gabor Mode")) return;

            // The old orientation is multiplied by 180, so 0.25 becomes 45 and a missing value
            // becomes 0; a missing temporal frequency becomes 10.
            double previousStimOrientation = StageMigrationRecipes.GetNumberOrDefault(GaborProps, "StimOrientation", 0) * 180;
            double previousTemporalFrequency = StageMigrationRecipes.GetNumberOrDefault(GaborProps, "TemporalFrequency", 10);

            // The old fields are removed before the mode is converted, so from here on their
            // values live only in the two locals read above.
            StageMigrationRecipes.RemoveField(GaborProps, "StimOrientation");
            StageMigrationRecipes.RemoveField(GaborProps, "TemporalFrequency");

            // The old GaborMode string is replaced by a Gabor Mode object, with Static passed as
            // the default, and the returned object's Type string decides where the saved values
            // are written.
            LightJson.JsonObject convertedMode = StageMigrationRecipes.ReplaceEnumStringWithPropertyGroup(GaborProps, "GaborMode", "Gabor Mode", "Static");
            switch (convertedMode["Type"].AsString)
            {
                // Flickering keeps both values, with the orientation stored as TiltDegrees.
                case "Flickering":
                    convertedMode["TiltDegrees"] = previousStimOrientation;
                    convertedMode["TemporalFrequency"] = previousTemporalFrequency;
                    break;
                // Drifting keeps both values but stores the orientation as OrientationDegrees.
                case "Drifting":
                    convertedMode["OrientationDegrees"] = previousStimOrientation;
                    convertedMode["TemporalFrequency"] = previousTemporalFrequency;
                    break;
                // Any other type, such as Static, gets only the tilt, and the old temporal
                // frequency is dropped.
                default:
                    convertedMode["TiltDegrees"] = previousStimOrientation;
                    break;
            }
        }
    }


    /// <summary>
    /// Adds only editor defaults to the simple staircase: difficulty starts at 1 within 1 to 7,
    /// with 2 hits to step up and 1 error to step down, each step being 1.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue)]
    [IntFieldDisplay("NumHitsToProgress", "Hits To Progress", 2, 1, int.MaxValue)]
    [IntFieldDisplay("NumErrorsToRegress", "Errors To Regress", 1, 1, int.MaxValue)]
    [IntFieldDisplay("ProgressionStepSize", "Progression Step Size", 1, 1, int.MaxValue)]
    [IntFieldDisplay("RegressionStepSize", "Regression Step Size", 1, 1, int.MaxValue)]
    public class CSFSimpleStaircaseAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.SimpleStaircaseDifficultyAlgorithm
    {
    }

    /// <summary>
    /// These thin subclasses add no logic; each only declares the displayed fields and defaults for
    /// its base algorithm, here with a default difficulty range ending at 7.
    /// </summary>
    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue)]
    [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1, int.MaxValue)]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Difficulty", 2, 0, int.MaxValue)]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class CSFStandardProgressionAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.StandardDifficultyProgressionAlgorithm
    {
    }

    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue)]
    [IntFieldDisplay("TrialsPerLevel", "Trials Per Level", 2, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumErrorsToAdvance", "Maximum Errors To Advance", 0, 0, int.MaxValue)]
    [IntFieldDisplay("AlwaysAdvancedToDifficulty", "Always Advance To Difficulty", 2, 0, int.MaxValue)]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class CSFStandardProgressionMaxErrorsAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.StandardDifficultyProgressionMaxErrorsAlgorithm
    {
    }

    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue)]
    [IntFieldDisplay("TrialsPerBlock", "Trials Per Block", 5, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 3, 1, int.MaxValue)]
    [BoolDisplay("ShortCircuiting", "Short Circuiting", false)]
    public class CSFBlockAccuracyAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.BlockAccuracyAlgorithm
    {
    }

    [IntFieldDisplay("NumLives", "Num Lives", 2, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumCorrectToAdvance", "Minimum Correct To Advance", 1, 1, int.MaxValue)]
    [IntFieldDisplay("NumConsecutiveIncorrectToLoseLife", "Consecutive Incorrect To Lose Life", 2, 1, int.MaxValue)]
    [IntFieldDisplay("MinCorrectAtMaxDifficultyToStop", "Min Correct At Max Difficulty", 2, 1, int.MaxValue)]
    public class CSFLivesDifficultyAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.LivesDifficultyAlgorithm
    {
    }

    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue)]
    [DoubleFieldDisplay("MinAccuracyCutoff", "Min Accuracy Cutoff", 0.6, 0, 1)]
    [DoubleFieldDisplay("MaxAccuracyCutoff", "Max Accuracy Cutoff", 0.8, 0, 1)]
    [DoubleFieldDisplay("StartingRatio", "Starting Ratio", 0.75, 0, 1)]
    [DoubleFieldDisplay("FallbackRatio", "Fallback Ratio", 0.82, 0, 1)]
    [DoubleFieldDisplay("Beta", "Beta", 0.95, 0, 1)]
    public class CSFOnlineWeightedAccuracyAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.OnlineWeightedAccuracyAlgorithm
    {        
    }

    [IntFieldDisplay("StartingDifficulty", "Starting Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MinimumDifficulty", "Minimum Difficulty", 1, 1, int.MaxValue)]
    [IntFieldDisplay("MaximumDifficulty", "Maximum Difficulty", 7, 1, int.MaxValue)]
    [DoubleFieldDisplay("MinAccuracyCutoff", "Min Accuracy Cutoff", 0.6, 0, 1)]
    [DoubleFieldDisplay("MaxAccuracyCutoff", "Max Accuracy Cutoff", 0.8, 0, 1)]
    [DoubleFieldDisplay("InitialRatio", "Initial Ratio", 0.75, 0, 1)]
    [DoubleFieldDisplay("ProgressionRatio", "Progression Ratio", 0.75, 0, 1)]
    [DoubleFieldDisplay("FallbackRatio", "Fallback Ratio", 0.82, 0, 1)]
    [DoubleFieldDisplay("Beta", "Beta", 0.95, 0, 1)]
    public class CSFRecencyWeightedAccuracyAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.RecencyWeightedAccuracyAlgorithm
    {        
    }

    /// <summary>
    /// The default trial list is the comma-separated string of the values 1 through 7.
    /// </summary>
    [StringFieldDisplay("Trials", "Trials", "1, 2, 3, 4, 5, 6, 7")]
    public class CSFFixedTrialsAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.FixedTrialsDifficultyAlgorithm
    {
    }

    /// <summary>
    /// Defaults to difficulty 1, which is also the lower bound.
    /// </summary>
    [IntFieldDisplay("FixedDifficulty", "Fixed Difficulty", 1, 1, int.MaxValue)]
    public class CSFFixedDifficultyAlgorithm : Algorithm.AdaptiveDifficultyAlgorithm.FixedDifficultyAlgorithm
    {
    }
}

/*
 * Starts a global motion stage from its stage info. SetContextResources publishes the eye-tracking
 * view objects and the stage's timing values, under string keys, to the service-provider context
 * for the stage info type. CreateController builds the task config and passes it, with the view
 * elements, to a new controller. Building that config initializes the chosen difficulty algorithm
 * and builds the dot-motion config from it. It then copies the inter-trial interval, location,
 * left/right counts, renderer and grid settings.
 */
using TaskPattern;
using Algorithm.AdaptiveDifficultyAlgorithm;
using RDK;

using XRPsysGlobalMotion;


namespace Stimuli
{
    /// <summary>
    /// Bootstrapper for XRPsys: Global Motion Task.
    /// </summary>
    public class XRPsysGlobalMotionTaskBootstrapper : GeneralTaskBootstrapper
    {
        /// <summary>
        /// Holds the config built by the most recent CreateTaskConfig call.
        /// </summary>
        XRPsysGlobalMotionTaskConfig taskConfig;

        /// <summary>
        /// The `as` cast yields null when stageInfo is of another type, and the members below
        /// dereference this property without checking.
        /// </summary>
        protected XRPsysGlobalMotionTaskStageInfo _globalMotionStageInfo => stageInfo as XRPsysGlobalMotionTaskStageInfo;

        protected override void SetContextResources(GeneralBatteryStageInfo stageInfo)
        {
            // The context id is tied to the stage info type, not to this instance, so each string
            // key below is shared by everything reading that context.
            var context = GlobalServiceProvider.GetContextId<XRPsysGlobalMotionTaskStageInfo>();
            var viewElements = viewElementsParent as XRPsysGlobalMotionTaskControllerViewElements;
            
            GlobalServiceProvider.AddResourceToContext(context, "eyeTrackerProxy", viewElements.eyeTrackerProxy); // EyeTrackerWrapper
            GlobalServiceProvider.AddResourceToContext(context, "eyeFixationTracker", viewElements.eyeFixationTracker); // EyeFixationTracker
            // This is the int StimulusDurationMS (default 200 ms). It is not the double
            // StimulusDurationMs (default 2000 ms) that BuildConfig puts into the dot config; the
            // two names differ only in letter case.
            GlobalServiceProvider.AddResourceToContext(context, "StimulusDuration", _globalMotionStageInfo.StimulusDurationMS);
            GlobalServiceProvider.AddResourceToContext(context, "DurableFixationDuration", _globalMotionStageInfo.DurableFixationTimeMS);
            GlobalServiceProvider.AddResourceToContext(context, "AttentionCueDuration", _globalMotionStageInfo.AttentionCueDurationMS);
            // The key "PostFixationBlankDuration" differs from both the property name
            // PostFixationBlankMS and its field label PostFixationMS.
            GlobalServiceProvider.AddResourceToContext(context, "PostFixationBlankDuration", _globalMotionStageInfo.PostFixationBlankMS);
            GlobalServiceProvider.AddResourceToContext(context, "FeedbackDuration", _globalMotionStageInfo.FeedbackDuration);
        }

        private XRPsysGlobalMotionTaskConfig CreateTaskConfig()
        {
            // The algorithm is initialized before BuildConfig, which hands it to the motion
            // option's Initialize. A null selection skips initialization here and is passed on as
            // null.
            IAdaptiveDifficultyAlgorithm algorithm = _globalMotionStageInfo.Algorithm;
            algorithm?.Initialize();

            RdkConfig rdkConfig = _globalMotionStageInfo.BuildConfig(algorithm);

            // This is the same option object BuildConfig just initialized, so the ApplyToConfig
            // delegate taken from it below acts on that instance and its state.
            IRdkMotionAlgorithmOption motionAlgorithmSelection = _globalMotionStageInfo.MotionAlgorithm;

            // The double settings are narrowed to float. Location and separation bounds reach
            // double.MaxValue, and values beyond float range become infinity after the cast.
            taskConfig = new()
            {
                InterTrialIntervalMinimum = _globalMotionStageInfo.InterTrialIntervalMinimumMS,
                InterTrialIntervalMaximum = _globalMotionStageInfo.InterTrialIntervalMaximumMS,

                UseLocationOverride = _globalMotionStageInfo.UseLocationOverride,
                HorizontalLocation = (float)_globalMotionStageInfo.HorizontalLocation,
                VerticalLocation = (float)_globalMotionStageInfo.VerticalLocation,
                UseCorrectIncorrect = _globalMotionStageInfo.UseCorrectIncorrect,

                NumLefts = _globalMotionStageInfo.NumLefts,
                NumRights = _globalMotionStageInfo.NumRights,

                DifficultyAlgorithm = algorithm,
                StepAndApplyMotionParams = motionAlgorithmSelection.ApplyToConfig,
                RendererConfig = new XRPsysGlobalMotionTaskRdkStimulusRendererConfig
                {
                    RdkConfig = rdkConfig,
                    SimulationFrameRate = _globalMotionStageInfo.SimulationFrameRate,
                    AutoRestart = _globalMotionStageInfo.AutoRestart,
                    Seed = _globalMotionStageInfo.Seed
                },

                GridConfig = new XRPsysGlobalMotionTaskGridConfig
                {
                    numSpotsVertical = _globalMotionStageInfo.NumSpotsVertical,
                    VerticalDegreeSeparation = (float)_globalMotionStageInfo.VerticalDegreeSeparation,

                    numSpotsHorizontal = _globalMotionStageInfo.NumSpotsHorizontal,
                    HorizontalDegreeSeparation = (float)_globalMotionStageInfo.HorizontalDegreeSeparation
                }
            };

            return taskConfig;
        }

        /// <summary>
        /// Every call builds a new task config, so the difficulty algorithm is re-initialized and
        /// the dot config is rebuilt each time.
        /// </summary>
        protected override ITaskController CreateController()
        {
            return new XRPsysGlobalMotionTaskController().Configure(
                new XRPsysGlobalMotionTaskControllerConfig()
                {
                    viewElements = viewElementsParent as XRPsysGlobalMotionTaskControllerViewElements,
                    taskConfig = CreateTaskConfig()
                }
            );
        }

        protected override void OnTaskFinished() { }
    }
}

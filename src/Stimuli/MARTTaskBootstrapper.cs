/*
 * Runs a Music Attention Response Task stage. CreateController builds a MARTTaskConfig from the
 * stage settings and passes it, together with the view elements, to a new MARTTaskController.
 * StartController then hands the stored config and controller to GameSceneManager.BeginTask.
 * Because taskConfig is assigned only inside CreateTaskConfig, CreateController must run before
 * StartController. Both a normal finish and an abort release the tracks asset bundle.
 */
using SOM.Core;
using SOM.MART;
using System;

namespace Stimuli
{
    public class MARTTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected MARTTaskConfig taskConfig;
        /// <summary>
        /// Casts dci on every read, so it throws InvalidCastException if the stage info is of any
        /// other type.
        /// </summary>
        protected MARTTaskStageInfo martStageInfo => (MARTTaskStageInfo)dci;

        /// <summary>
        /// Stores the new config in taskConfig as well as returning it, so StartController can pass
        /// the same instance on. The JSON comes from the configured downloads or from the bundled
        /// defaults, and each double duration is narrowed to float.
        /// </summary>
        protected MARTTaskConfig CreateTaskConfig() {
            taskConfig = new MARTTaskConfig {
                LoggingMeta = new NewMuri.Core.PartLoggingMeta
                {
                    serializedBatteryStageInfo = dci.Serialize(),
                    serializedScriptingContext = scriptContext.Serialize()
                },
                TracksAssetBundle = martStageInfo.TracksAssetBundle,
                TracksManifestJson = martStageInfo.GetTracksJsonOrLoadDefault(),
                TrialDefinitionsJson = martStageInfo.GetTrialsJsonOrLoadDefault(),
                TutorialMode = martStageInfo.TutorialMode,
                TimingConfig = new SomTimingConfig
                {
                    firstITIDuration = (float)martStageInfo.FirstITIDuration,
                    itiDuration = (float)martStageInfo.ITIDuration,
                    feedbackDuration = (float)martStageInfo.FeedbackDuration
                },
                Trials = martStageInfo.GetTrialsList(),
                EndTrialEarlyForSingleTap = martStageInfo.EndTrialEarlyForSingleTap,
                EndTrialEarlyFadeOutDuration = martStageInfo.EndTrialEarlyFadeOutDuration
            };
            return taskConfig;
        }

        protected override TaskPattern.ITaskController CreateController()
        {
            // Casts dch to the MART view elements type, so the view holder must be of that type.
            return new MARTTaskController().Configure(new MARTTaskControllerConfig { viewElements = (MARTTaskControllerViewElements) dch, taskConfig = CreateTaskConfig() });
        }

        protected override void StartController()
        {
            // Passes FinishTask as the completion callback and the mode panel's confirmed-quit
            // handler for quitting.
            GameSceneManager.BeginTask((IGamifiedTaskStageInfo)dci, taskConfig, controller, FinishTask, modePanel.OnConfirmedQuit);
        }

        protected override void OnTaskFinished()
        {
            // Runs the base finish logic first and releases the tracks bundle after it.
            base.OnTaskFinished();
            martStageInfo.TracksAssetBundle.ReleaseBundle();
        }

        public override void AbortTask(Action finishCallback)
        {
            // Releases the tracks bundle before asking the scene manager to abort, because this
            // override does not go through OnTaskFinished.
            martStageInfo.TracksAssetBundle.ReleaseBundle();
            GameSceneManager.AbortTask(finishCallback);
        }
    }
}

/*
 * Runs a SOM match-to-sample stage. CreateController builds an SMETTaskConfig from the stage
 * settings and passes it, with the view elements, to a new SMETTaskController. StartController
 * hands the stored config and controller to GameSceneManager.BeginTask. Because taskConfig is set
 * only inside CreateTaskConfig, CreateController must run first. Both a normal finish and an abort
 * release the tracks asset bundle.
 */
using SOM.Core;
using SOM.SMET;
using System;

namespace Stimuli
{
    public class SMETTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected SMETTaskConfig taskConfig;
        /// <summary>
        /// Casts dci on every read, so it throws InvalidCastException if the stage info is of any
        /// other type.
        /// </summary>
        protected SMETTaskStageInfo smetStageInfo => (SMETTaskStageInfo)dci;

        /// <summary>
        /// Stores the new config in taskConfig as well as returning it. All four durations are
        /// narrowed from double to float, and the response timeout becomes trialTimeoutTime. The
        /// button labels and the swap flag are copied as they are.
        /// </summary>
        protected SMETTaskConfig CreateTaskConfig() {
            taskConfig = new SMETTaskConfig {
                LoggingMeta = new NewMuri.Core.PartLoggingMeta
                {
                    serializedBatteryStageInfo = dci.Serialize(),
                    serializedScriptingContext = scriptContext.Serialize()
                },
                TracksAssetBundle = smetStageInfo.TracksAssetBundle,
                TracksManifestJson = smetStageInfo.GetTracksJsonOrLoadDefault(),
                TrialDefinitionsJson = smetStageInfo.GetTrialsJsonOrLoadDefault(),
                TutorialMode = smetStageInfo.TutorialMode,
                TimingConfig = new SomTimingConfig
                {
                    firstITIDuration = (float)smetStageInfo.FirstITIDuration,
                    itiDuration = (float)smetStageInfo.ITIDuration,
                    feedbackDuration = (float)smetStageInfo.FeedbackDuration,
                    trialTimeoutTime = (float)smetStageInfo.ResponseTimeoutDuration
                },
                Trials = smetStageInfo.GetTrialsList(),
                AllowEarlyResponses = smetStageInfo.AllowEarlyResponses,
                EarlyResponsesFadeOutDuration = smetStageInfo.EarlyResponsesFadeOutDuration,
                SameButtonLabel = smetStageInfo.SameButtonLabel,
                DifferentButtonLabel = smetStageInfo.DifferentButtonLabel,
                SwapButtons = smetStageInfo.SwapButtons
            };
            return taskConfig;
        }

        protected override TaskPattern.ITaskController CreateController()
        {
            // Casts dch to the SMET view elements type, so the view holder must be of that type.
            return new SMETTaskController().Configure(new SMETTaskControllerConfig { viewElements = (SMETTaskControllerViewElements) dch, taskConfig = CreateTaskConfig() });
        }

        protected override void StartController()
        {
            // Passes FinishTask as the completion callback and the mode panel's confirmed-quit
            // handler for quitting.
            GameSceneManager.BeginTask((IGamifiedTaskStageInfo)dci, taskConfig, controller, FinishTask, modePanel.OnConfirmedQuit);
        }

        protected override void OnTaskFinished()
        {
            base.OnTaskFinished();
            // Releases the tracks bundle only after the base finish logic has run.
            smetStageInfo.TracksAssetBundle.ReleaseBundle();
        }

        public override void AbortTask(Action finishCallback)
        {
            // Releases the bundle here because an abort does not go through OnTaskFinished.
            smetStageInfo.TracksAssetBundle.ReleaseBundle();
            GameSceneManager.AbortTask(finishCallback);
        }
    }
}

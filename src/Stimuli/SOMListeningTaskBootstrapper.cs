/*
 * Builds and launches the SOM listening task from its stage settings, and releases the tracks
 * bundle when the task finishes or is aborted. CreateController builds the task config and stores
 * it in taskConfig. StartController later passes that config, together with the controller, to
 * GameSceneManager.BeginTask, so CreateController must run first. OnTaskFinished runs the base
 * handling before releasing the bundle, while AbortTask releases the bundle before asking
 * GameSceneManager to abort.
 */
using BGC.Scripting;
using NewMuri.Core;
using SOM.Core;
using SOM.Listening;
using TaskPattern;

namespace Stimuli
{
    public class SOMListeningTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected SOMListeningTaskConfig taskConfig;

        /// <summary>
        /// Casts on every access and throws InvalidCastException if the stage info is of another
        /// type.
        /// </summary>
        protected SOMListeningTaskStageInfo listeningStageInfo => (SOMListeningTaskStageInfo)batteryStageInfo;

        /// <summary>
        /// Serializes the stage info and script context into LoggingMeta at the moment of the call,
        /// so later edits to either are not captured. Both ITI durations are cast to float.
        /// </summary>
        protected SOMListeningTaskConfig CreateTaskConfig()
        {
            taskConfig = new SOMListeningTaskConfig
            {
                LoggingMeta = new PartLoggingMeta
                {
                    serializedBatteryStageInfo = batteryStageInfo.Serialize(),
                    serializedScriptingContext = scriptContext.Serialize(),
                },
                TracksAssetBundle = listeningStageInfo.TracksAssetBundle,
                TracksManifestJson = listeningStageInfo.GetTracksJsonOrLoadDefault(),
                TrialDefinitionsJson = listeningStageInfo.GetTrialsJsonOrLoadDefault(),
                TutorialMode = listeningStageInfo.TutorialMode,
                TimingConfig = new SomTimingConfig
                {
                    firstITIDuration = (float)listeningStageInfo.FirstITIDuration,
                    itiDuration = (float)listeningStageInfo.ITIDuration
                },
                ContinueButtonLabel = listeningStageInfo.ContinueButtonLabel,
                Trials = listeningStageInfo.GetTrialsList()
            };

            return taskConfig;
        }

        protected override ITaskController CreateController()
        {
            // viewElements uses an as-cast, so a view of the wrong type is passed as null instead
            // of throwing.
            return new SOMListeningTaskController().Configure(new SOMListeningTaskControllerConfig
            {
                viewElements = viewElements as SOMListeningTaskControllerViewElements,
                taskConfig = CreateTaskConfig()
            });
        }

        protected override void StartController()
        {
            // The stage info is cast to IGamifiedTaskStageInfo. FinishTask is the completion
            // callback, and the mode panel's OnConfirmedQuit handles a confirmed quit.
            GameSceneManager.BeginTask((IGamifiedTaskStageInfo)batteryStageInfo, taskConfig, controller, FinishTask, modePanel.OnConfirmedQuit);
        }

        protected override void OnTaskFinished()
        {
            base.OnTaskFinished();

            listeningStageInfo.TracksAssetBundle.ReleaseBundle(false);
        }

        public override void AbortTask(System.Action finishCallback)
        {
            listeningStageInfo.TracksAssetBundle.ReleaseBundle(false);
            GameSceneManager.AbortTask(finishCallback);
        }
    }
}

/*
 * Builds and wires the controller for one stimulus-response task run from the current stage info.
 * CreateController first configures the mode panel's data loader and loads the task data accessor.
 * It then builds the task config, which reads logging and feedback settings and header values from
 * that accessor, and passes it with the stage's selectors and view elements into a new controller.
 * It then offers the quit panel when allowed and registers FinishTask as the time-constraint
 * callback. When the task finishes, the accessor is disposed and cleared before the base finish
 * logic runs.
 */
using BGC.Scripting;
using BGC.Users;
using EFMat;
using SimpleStimulusResponse.PART.StageInfoOptions.TaskTimeConstraintOptions;
using SimpleStimulusResponse.Task.DataSource.DataAccessor;
using SimpleStimulusResponse.Task.DataSource.DataLoading;
using SimpleStimulusResponse.Task.DataSource.Parsing;
using SimpleStimulusResponse.Task.Logging;
using SimpleStimulusResponse.Task.Task;
using Stimuli;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using SimpleStimulusResponse.Task.Controller;
using SimpleStimulusResponse.Task.Logging.Events;
using SimpleStimulusResponse.Task.Timing;

namespace SimpleStimulusResponse.PART
{
    public class SimpleStimulusResponseTaskBootstrapper : GeneralTaskBootstrapper
    {
        protected QuitPanel _quitPanel;
        /// <summary>
        /// Set to true by OnConfirmedQuit immediately before FinishTask; this class never resets
        /// it.
        /// </summary>
        protected bool _isAborting;
        protected Stimuli.GeneralBatteryStageInfo baseStageInfo;
        /// <summary>
        /// Created in CreateTaskConfig; CreateDefaultTaskConfig also reads it, so it has to be
        /// assigned before that fallback runs, as it is.
        /// </summary>
        protected SimpleStimulusResponseTaskLoggingMeta _loggingMeta = null;
        /// <summary>
        /// Loaded in CreateController, read by CreateTaskConfig, and disposed and nulled in
        /// OnTaskFinished.
        /// </summary>
        private ISimpleStimulusResponseTaskDataAccessor taskDataAccessor;
        protected GeneralTaskController _controller;

        /// <summary>
        /// Virtual hook that returns null in this class; subclasses may override it to supply their
        /// own stage info.
        /// </summary>
        protected virtual GeneralBatteryStageInfo CreateAStageInfo()
        {
            return null;
        }

        protected override ITaskController CreateController()
        {
            // The direct cast throws InvalidCastException if modePanel has another type, while the
            // 'as' cast on the next line yields null instead.
            SimpleStimulusResponse.PART.SimpleStimulusResponseTaskModePanel panel = (SimpleStimulusResponse.PART.SimpleStimulusResponseTaskModePanel)this.modePanel;
            SimpleStimulusResponseTaskStageInfo stageInfo = this.dci as SimpleStimulusResponseTaskStageInfo;

            // SetConfig runs before LoadExtraData so the loader sees this stage's version,
            // practice flag and volume when it loads.
            panel.extraDataLoader.SetConfig(new SimpleStimulusResponseDataLoaderConfig()
            {
                versionToUse = stageInfo.VersionToUse,
                usePractice = stageInfo.UsePracticeSet,
                downloadVolume = stageInfo.Volume,
            });
            // The accessor has to exist before the controller config below is built, because
            // CreateTaskConfig reads its LoggingConfig, feedback configs and HeaderInfo.
            taskDataAccessor = panel.extraDataLoader.LoadExtraData(stageInfo.TaskDataDownloadable.FolderPath);

            // Configure's result is cast with 'as', so controller is null if Configure returns a
            // different controller type.
            SimpleStimulusResponseTaskController controller = new SimpleStimulusResponseTaskController().Configure(new SimpleStimulusResponseTaskControllerConfig()
            {
                viewElements = this.dch as SimpleStimulusResponseTaskControllerViewElements,
                taskConfig = CreateTaskConfig(),
                terminationControl = stageInfo.TerminationControl,
                adaptiveDifficultyAlgorithm = stageInfo.AdaptiveDifficultyAlgorithm,
                trialIndexSelector = stageInfo.TrialIndexSelector,
                taskDataAccessor = taskDataAccessor,
                UsePractice =  stageInfo.UsePracticeSet,
                TimeConstraintOptions = stageInfo.TaskTimeConstraintOption,
                TaskInfoViewElements = panel.infoViewElements,
                assessmentTimer = panel.infoViewElements.taskTimer,
                Remedial = stageInfo.Remedial
            }) as SimpleStimulusResponseTaskController;
            controller.BatteryName = stageInfo.DisplayName;

            // Runs only after the controller is configured, so the quit panel and the time-limit
            // callback are set up once the controller already exists.
            ShowQuitPanel();
            SetTimerTaskFinish();

            return controller;
        }

        private SimpleStimulusResponseTaskConfig CreateTaskConfig()
        {
            SimpleStimulusResponseTaskStageInfo stageInfo = this.dci as SimpleStimulusResponseTaskStageInfo;
            // Stores the serialized stage info and scripting context in the logging meta, which is
            // carried in the config's LoggingMeta.
            _loggingMeta = new SimpleStimulusResponseTaskLoggingMeta()
            {
                // We want to save the stageInfo we received for debugging purposes
                serializedBatteryStageInfo = stageInfo.Serialize(),
                serializedScriptingContext = this.scriptContext.Serialize()
            };

            // Create the config we will be using for the experimental task
            var config = stageInfo != null ? new SimpleStimulusResponseTaskConfig()
            {
                taskOnlyType = stageInfo.TaskOnlyType,
                TimingConfig = new SimpleStimulusResponseTaskTimingConfig()
                {
                    trialTimeoutTime = stageInfo.TimeToRepsond,
                    practiceFeedbackTime = stageInfo.UseFeedback ? stageInfo.PracticeFeedbackTime : 0,
                    assessmentFeedbackTime = stageInfo.UseFeedback ? stageInfo.AssessmentFeedbackTime : 0,
                    cueTime = stageInfo.CueTime,
                    canTrialTimeout = stageInfo.CanTrialTimeout,
                    TimeConstraintOptions = stageInfo.TaskTimeConstraintOption,
                    responseDelay = stageInfo.ResponseDelay
                },
                // Initialize our loggers for each event type we want to log
                BeginEventLogger = new SimpleStimulusResponseEventLogger(),
                TrialEventLogger = new SimpleStimulusResponseEventLogger(),
                EndEventLogger = new SimpleStimulusResponseEventLogger(),
                LoggingMeta = _loggingMeta,
                UsePracticeSet = stageInfo.UsePracticeSet,
                LayoutToUse = stageInfo.LayoutToUse,
                LoggingConfig = taskDataAccessor.LoggingConfig,
                PracticeFeedbackConfig = taskDataAccessor.PracticeFeedbackConfig,
                AssessmentFeedbackConfig = taskDataAccessor.AssessmentFeedbackConfig,
                TrialIndexSelector = stageInfo.TrialIndexSelector,
                AssetIndexSelector = stageInfo.AssetIndexSelector,
                StimulusOptions = stageInfo.StimulusOption,
                ResponseOptions = stageInfo.ResponseOption,
                FeedbackOptions = stageInfo.FeedbackOption,
                RenderMode = stageInfo.RenderMode,
                IsRemedial = stageInfo.Remedial,
                MaxIncorrect = stageInfo.MaxIncorrect,
                HideResponseButtonLabel = stageInfo.HideResponseButtonLabel,
                TutorialMode = stageInfo.TutorialMode,
                LogFileName = stageInfo.LogFileName
            } : CreateDefaultTaskConfig();

            // Writes four begin events in order: study, availableVersions, versionName from the
            // accessor header, then the version number taken from the stage info.
            config.BeginEventLogger.LogEvent("study", new SimpleStimulusResponseValueEvent(taskDataAccessor.HeaderInfo.study));
            config.BeginEventLogger.LogEvent("availableVersions", new SimpleStimulusResponseValueEvent(taskDataAccessor.HeaderInfo.availableVersions));
            config.BeginEventLogger.LogEvent("versionName", new SimpleStimulusResponseValueEvent(taskDataAccessor.HeaderInfo.usingVersionName));
            config.BeginEventLogger.LogEvent("version", new SimpleStimulusResponseValueEvent(stageInfo.VersionToUse));

            return config;
        }

        /// <summary>
        /// Fallback config: 5 second trial timeout, 5 second cue, timeouts enabled, TaskOnlyType
        /// None; all other fields keep their type defaults.
        /// </summary>
        private SimpleStimulusResponseTaskConfig CreateDefaultTaskConfig()
        {

            var config = new SimpleStimulusResponseTaskConfig()
            {
                TimingConfig = new SimpleStimulusResponseTaskTimingConfig()
                {
                    trialTimeoutTime = 5f,
                    cueTime = 5f,
                    canTrialTimeout = true,
                },
                LoggingMeta = _loggingMeta,
                taskOnlyType = SimpleStimulusResponseTaskConfig.TaskOnlyType.None
            };

            return config;
        }

        /// <summary>
        /// Registers FinishTask with the stage's time-constraint option so that its callback ends
        /// the task.
        /// </summary>
        protected virtual void SetTimerTaskFinish()
        {
            SimpleStimulusResponseTaskStageInfo stageInfo = (dci as SimpleStimulusResponseTaskStageInfo);
            stageInfo.TaskTimeConstraintOption.SetCallback(FinishTask);
        }

        /// <summary>
        /// Shows the quit option only when CanQuit passes; at that point ShowQuitButton is true, so
        /// ShowQuit receives true.
        /// </summary>
        protected virtual void ShowQuitPanel()
        {
            SimpleStimulusResponseTaskModePanel stageModePanel = (SimpleStimulusResponseTaskModePanel)this.modePanel;
            if (!CanQuit())
            {
                return;
            }
            stageModePanel.ShowQuit(((SimpleStimulusResponseTaskStageInfo)this.dci).ShowQuitButton);
        }

        /// <summary>
        /// Marks the run as aborting before FinishTask so that code reading _isAborting during
        /// finishing already sees the flag.
        /// </summary>
        protected virtual void OnConfirmedQuit()
        {
            _isAborting = true;
            FinishTask();
        }

        /// <summary>
        /// The null-conditional call tolerates an accessor that was never loaded or was already
        /// cleared, and nulling it means a second finish does not dispose it again.
        /// </summary>
        protected override void OnTaskFinished()
        {
            taskDataAccessor?.Dispose();
            taskDataAccessor = null;

            base.OnTaskFinished();
        }

        private bool IsStudyMode()
        {
            // A locked global player data state counts as study mode.
            return PlayerData.GlobalData.IsLocked;
        }

        private bool CanQuit()
        {
            // Quitting requires both no study lock and the stage's ShowQuitButton flag.
            return !IsStudyMode() && ((SimpleStimulusResponseTaskStageInfo)this.dci).ShowQuitButton;
        }
    }
}

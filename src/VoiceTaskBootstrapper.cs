/*
 * Prepares and runs a voice task: it resolves the stage settings, initializes the adaptive
 * algorithm and restores its saved state, records any trial JSON overrides, builds the task
 * configuration and controller, and saves the algorithm state when the task ends. stageInfo is
 * assigned only in InitializeAlgorithm, so that must run before the other overrides. The overrides
 * recorded in BeforeCreateControllerWithCallback are read by CreateTaskConfig during
 * CreateController. Building the configuration also replaces the static VoiceTaskJsonDataSet,
 * which reloads the trial, audio and word data that every later lookup uses.
 */
using System;
using System.Collections.Generic;
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC;
using BGC.Parameters;
using BGC.UI.Dialogs;
using LightJson;
using Stimuli;
using Stimuli.BKBSentences;
using TaskPattern;
using TaskPattern.Algorithm.AdaptiveScan;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static VoiceTask;

/// <summary>
/// Bootstrapper specifically designed for voice tasks that handles the
/// general operations of a TaskInteractor.
/// </summary>
public class VoiceTaskBootstrapper : GeneralTaskBootstrapper
{
    #region Variables

    protected VoiceTaskStageInfo stageInfo;
    protected VoiceTask.VoiceTaskConfig taskConfig;
    public static VoiceTaskJsonDataSet VoiceTaskJsonDataSet;

    LightJson.JsonValue trialBlockJsonOverride;
    LightJson.JsonValue trialDatasetJsonOverride;
    #endregion

    #region GeneralTaskBootstrapper overrides 

    protected VoiceTask.VoiceTaskConfig CreateTaskConfig()
    {
        if (assessmentInfo != null)
        {
            // Timing starts from the stage's trial interval and timeout, then the initializer
            // fixes trialTimeoutTime and cueTime at 5 whatever the stage says; the double layout
            // values are narrowed to float.
            taskConfig = new VoiceTask.VoiceTaskConfig
            {
                Algorithm = ((ISentenceTaskParameters)stageInfo).GetAlgorithm(),
                TimingConfig = new VoiceTask.VoiceTaskTimingConfig(stageInfo.TrialIntervalMs, stageInfo.TimeOutTime)
                {
                    trialTimeoutTime = 5f,
                    cueTime = 5f
                },
                UseTimeOut = stageInfo.UseTimeOut,
                layout = stageInfo.layout,
                startRotation = (float)stageInfo.startRotation,
                itemRotation = (float)stageInfo.itemRotation,
                circleOffset = (float)stageInfo.circleOffset,
                sizeOffset = (float)stageInfo.sizeOffset,
                maxNumberOfResponseSet = stageInfo.MaxSets,
                maxNumberOfAnswer = stageInfo.MaxAnswers,
                AssessmentInfo = assessmentInfo,// must be listed before BuilderConfig
                BuilderConfig = new VoiceTask.VoiceTaskBuilderConfig(stageInfo, assessmentInfo, scriptContext),
                EnableTutorial = stageInfo.EnableTutorial,
                TrialBlockJsonOverride = trialBlockJsonOverride
            };
        }
        else
        {
            // Without assessment info the fallback config uses a new AdaptiveScanAlgorithmGtp,
            // circle layout, no timeout and the tutorial enabled.
            taskConfig = CreateDefaultTaskConfig();
        }

        // Both plain and gamified BKB stages get the BKB data set; every other stage type loads
        // the BUC one.
        if(stageInfo is BKBTaskStageInfo || stageInfo is Stimuli.BKBSentences.BKBTaskGamifiedStageInfo)
        {
            VoiceTaskJsonDataSet = new BKBTaskJsonDataSet(trialDatasetJsonOverride, stageInfo.ShuffleTrials);
        }
        else
        {            
            VoiceTaskJsonDataSet = new BUCTaskJsonDataSet(trialDatasetJsonOverride, stageInfo.ShuffleTrials);
        }

        return taskConfig;
    }

    /// <summary>
    /// Create the default task configuration to use for the voice task.
    /// </summary>
    /// <returns>Task configuration</returns>
    private VoiceTask.VoiceTaskConfig CreateDefaultTaskConfig()
    {
        var taskConfig = new VoiceTask.VoiceTaskConfig
        {
            TimingConfig = new VoiceTask.VoiceTaskTimingConfig(null, null)
            {
                trialTimeoutTime = 5f,
                cueTime = 5f
            },
            UseTimeOut = false,
            Algorithm = new AdaptiveScanAlgorithmGtp(),
            AssessmentInfo = assessmentInfo,// must be listed before BuilderConfig
            layout = Layout.Circle,
            BuilderConfig = new VoiceTask.VoiceTaskBuilderConfig(stageInfo, assessmentInfo, scriptContext),
            EnableTutorial = true
        };
        return taskConfig;
    }

    protected override void InitializeAlgorithm()
    {
        stageInfo = _Tasks._EFMat.Shared.GTP.GtpHelper.CastToConcreteType<VoiceTaskStageInfo>(assessmentInfo.TaskConfiguration);

        ((ISentenceTaskParameters)stageInfo).GetAlgorithm().Initialize(0.5);

        // Saved state is fetched only when saving is on and a reset was not requested; otherwise a
        // default value is used, which the IsNull check below treats as nothing to restore.
        JsonValue savedAlgorithmState = (stageInfo.SaveAlgorithmState && !stageInfo.ResetAlgorithmState) ?
                                        GetSavedAlgorithmState(stageInfo.AlgorithmKey) : default;


        ((ISentenceTaskParameters)stageInfo).GetAlgorithm().Initialize(0.5);

        if (!savedAlgorithmState.IsNull)
        {
            var canDeserialize = ((ISentenceTaskParameters)stageInfo).GetAlgorithm() as ISerializableAdaptiveDifficultyAlgorithm;
            // Algorithms that cannot deserialize keep the state from Initialize; overwrite: true
            // replaces that state with the saved one.
            canDeserialize?.DeserializeState(savedAlgorithmState, overwrite: true);
        }

    }

    /// <summary>
    /// Registers an empty template list, and the algorithm must implement IControlSource or the
    /// cast throws.
    /// </summary>
    protected override void CheckAlgorithmStatus()
    {
        ((IControlSource)((ISentenceTaskParameters)stageInfo).GetAlgorithm()).RegisterControlledParameters(new List<ControlledParameterTemplate>());
    }
    protected override void BeforeCreateControllerWithCallback(Action finishedCallback)
    {

        // An override is taken only when its URL is non-blank; otherwise the field is reset to
        // default so an override from an earlier run is not reused, and CreateTaskConfig falls
        // back to the built-in data.
        if (!string.IsNullOrWhiteSpace(stageInfo.TrialBlockDataJson.URL))
        {
            trialBlockJsonOverride = stageInfo.TrialBlockDataJson.ProcessedData;
        }
        else
        {
            trialBlockJsonOverride = default;
        }

        if (!string.IsNullOrWhiteSpace(stageInfo.TrialDatasetJson.URL))
        {
            trialDatasetJsonOverride = stageInfo.TrialDatasetJson.ProcessedData;
        }
        else
        {
            trialDatasetJsonOverride = default;
        }

        // The callback runs synchronously once both overrides are set.
        finishedCallback();
    }

    protected override TaskPattern.ITaskController CreateController()
    {
        var config = new VoiceTask.VoiceTaskControllerConfig()
        {
            viewElements = (VoiceTask.VoiceTaskControllerViewElements)dch,
            taskConfig = CreateTaskConfig()
        };

        var controller = new VoiceTask.VoiceTaskController()
            .Configure(config);

        return controller;
    }

    protected override void OnTaskFinished()
    {
        // Saved under the same AlgorithmKey that InitializeAlgorithm reads, so the next run with
        // saving enabled resumes from this state.
        if (stageInfo.SaveAlgorithmState)
        {
            GeneralTaskBootstrapper.SaveAlgorithmState(
                ((ISentenceTaskParameters)stageInfo).GetAlgorithm(),
                stageInfo.AlgorithmKey);
        }
    }
    #endregion
}

/*
 * Sets up a foraging task and hands it to the game scene. InitializeAlgorithm reads the stage
 * settings and restores any saved algorithm state. BeforeCreateControllerWithCallback picks the
 * dataset JSON. CreateController builds the task config and the controller from that data,
 * StartController passes control to GameSceneManager, and OnTaskFinished saves the algorithm
 * state. stageInfo and datasetSourceJsonOverride are shared fields, so they must be set by the
 * earlier steps before CreateTaskConfig reads them.
 */
using System.Collections.Generic;
using System;
using LightJson;
using BGC.Parameters;
using TaskPattern;

using ForagingTask;


public class ForagingTaskBootstrapper : GeneralTaskBootstrapper
{
    protected ForagingTaskStageInfo stageInfo;
    protected ForagingTaskConfig taskConfig;

    // Dataset loaded from external data source, if present
    LightJson.JsonValue datasetSourceJsonOverride = default;
    public static VoiceTaskJsonDataSet VoiceTaskJsonDataSet;

    protected ForagingTaskConfig CreateTaskConfig()
    {
        // Without assessmentInfo a default config is used: a fixed AdaptiveScan algorithm,
        // tutorial on, and no dataset fields. Otherwise the algorithm, tutorial flag and dataset
        // come from stageInfo. Both paths use 5-second timeout and cue times.
        taskConfig = (assessmentInfo == null)
            ? CreateDefaultTaskConfig() : new ForagingTaskConfig()
            {
                Algorithm = stageInfo.Algorithm,
                EnableTutorial = stageInfo.EnableTutorial,
                TimingConfig = new ForagingTaskTimingConfig() {
                    trialTimeoutTime = 5.0f,
                    cueTime = 5.0f
                    },
                AssessmentInfo = assessmentInfo,
                BuilderConfig = new ForagingTaskBuilderConfig(stageInfo, assessmentInfo, scriptContext),
                
                DatasetId = stageInfo.DatasetId,
                DatasetSourceJsonOverride = datasetSourceJsonOverride,
                DatasetSourceAssetSet =
                    ((ForagingTaskControllerViewElements)dch).datasetSourceAssetSet
            };
        // This static is replaced on every config build, so all bootstrapper instances share the
        // most recent data set.
        VoiceTaskJsonDataSet = new BKBTaskJsonDataSet(default(LightJson.JsonValue), true);
        return taskConfig;
    }

    private ForagingTaskConfig CreateDefaultTaskConfig() => new()
    {
        TimingConfig = new ForagingTaskTimingConfig()
        {
            trialTimeoutTime = 5.0f,
            cueTime = 5.0f
        },
        Algorithm = new TaskPattern.Algorithm.AdaptiveScan.AdaptiveScanAlgorithmGtp(),
        AssessmentInfo = assessmentInfo,
        EnableTutorial = true,
        BuilderConfig = new ForagingTaskBuilderConfig(stageInfo, assessmentInfo, scriptContext)
    };

    protected override void InitializeAlgorithm()
    {
        stageInfo = _Tasks._EFMat.Shared.GTP.GtpHelper.CastToConcreteType<ForagingTaskStageInfo>(assessmentInfo.TaskConfiguration);

        // Get this algorithm's serialized state if it exists
        LightJson.JsonValue algorithmState = (stageInfo.SaveAlgorithmState && !stageInfo.ResetAlgorithmState)
            ? GetSavedAlgorithmState(stageInfo.AlgorithmKey) : default;

        // Configure stage with resolved algorithm state
        stageInfo.Algorithm.Initialize(0.5);
        // Only algorithms that implement the serializable interface can restore state, and any
        // other algorithm keeps its initialized value.
        if (!algorithmState.IsNull &&
            stageInfo.Algorithm is Algorithm.AdaptiveDifficultyAlgorithm.ISerializableAdaptiveDifficultyAlgorithm serializable)
                serializable.DeserializeState(algorithmState, true);
    }

    protected override void CheckAlgorithmStatus()
    {
        ((IControlSource)stageInfo.Algorithm).RegisterControlledParameters(new List<ControlledParameterTemplate>());
    }

    protected override void BeforeCreateControllerWithCallback(Action finishedCallback)
    {
        // A blank URL resets the override to default. Without this reset, a value left from an
        // earlier run would carry into this config.
        if (!string.IsNullOrWhiteSpace(stageInfo.TaskDataJson.URL))
            datasetSourceJsonOverride = stageInfo.TaskDataJson.ProcessedData;
        else
        {
            datasetSourceJsonOverride = default;
        }
        // The callback is invoked synchronously because nothing here waits on a download.
        finishedCallback();
    }

    protected override ITaskController CreateController()
    {
        ForagingTaskControllerConfig controllerConfig = new ForagingTaskControllerConfig()
        {
            viewElements = (ForagingTaskControllerViewElements)dch,
            taskConfig = CreateTaskConfig()
        };

        // The builder and the controller config share the same view elements and task config, and
        // Configure runs after the builder is attached.
        return new ForagingTaskController()
        {
            tasksBuilder = new GamifiedForagingTaskTasks()
            {
                ViewElements = controllerConfig.viewElements,
                TaskConfig = controllerConfig.taskConfig
            }

        }.Configure(controllerConfig);
    }

    protected override void StartController()
    {

        GameSceneManager.BeginTask(stageInfo, taskConfig, controller,
        FinishTask, modePanel.OnConfirmedQuit);

    }

    /// <summary>
    /// Handle cleanup if task is aborted
    /// </summary>
    public override void AbortTask(Action finishCallback) => GameSceneManager.AbortTask(finishCallback);

    protected override void OnTaskFinished()
    {
        if (stageInfo.SaveAlgorithmState)
            SaveAlgorithmState(stageInfo.Algorithm, stageInfo.AlgorithmKey);
    }
}


/// <summary>
/// Its overrides have the same bodies as the base class, so it builds and starts the controller in
/// the same way.
/// </summary>
public class GamifiedForagingTaskBootstrapper : ForagingTaskBootstrapper
{
    protected override ITaskController CreateController()
    {
        ForagingTaskControllerConfig controllerConfig = new ForagingTaskControllerConfig()
        {
            viewElements = (ForagingTaskControllerViewElements)dch,
            taskConfig = CreateTaskConfig()
        };

        return new ForagingTaskController()
        {
            tasksBuilder = new GamifiedForagingTaskTasks()
            {
                ViewElements = controllerConfig.viewElements,
                TaskConfig = controllerConfig.taskConfig
            }

        }.Configure(controllerConfig);
    }


    protected override void StartController()
    {

        GameSceneManager.BeginTask(stageInfo, taskConfig, controller,
        FinishTask, modePanel.OnConfirmedQuit);

    }

    /// <summary>
    /// Handle cleanup if task is aborted
    /// </summary>
    public override void AbortTask(Action finishCallback) => GameSceneManager.AbortTask(finishCallback);
}

using System.Collections.Generic;
using CoreTP;
using NewMuri.Core;
using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// Builds the cued task switching phases from one shared data source: the scripted new tutorial
  /// alone, or the task-only phase alone, or the enabled ones of the three rounds (baseline,
  /// proactive, reactive: tutorial, practice, remedial) and then the assessment, in that order. A
  /// remedial phase runs only right after a failed practice (the task runner decides).
  /// </summary>
  public class DmccCuedTaskSwitchingTasksProvider : CoreTasksProvider
  {
    private DmccCuedTaskSwitchingTaskConfig _taskConfig => TaskConfig as DmccCuedTaskSwitchingTaskConfig;

    public ITaskDataSource DataSource { get; set; }

    public override void BuildTasks()
    {
      _tasks = new List<ITask>();

      // The data source must exist before any builder is configured.
      CreateDataSource();

      if (_taskConfig.enableNewTutorial)
      {
        BuildTask(new DmccCuedTaskSwitchingNewTutorialTaskBuilder());
        return;
      }

      if (_taskConfig.taskOnly)
      {
        BuildTask(new DmccCuedTaskSwitchingTaskOnlyTaskBuilder());
        return;
      }

      if (_taskConfig.enableTutorial) BuildTask(new DmccCuedTaskSwitchingTutorialTaskBuilder());
      if (_taskConfig.enablePractice) BuildTask(new DmccCuedTaskSwitchingPracticeTaskBuilder());
      if (_taskConfig.enableRemedial) BuildTask(new DmccCuedTaskSwitchingRemedialTaskBuilder());
      if (_taskConfig.enableTutorial2) BuildTask(new DmccCuedTaskSwitchingTutorial2TaskBuilder());
      if (_taskConfig.enablePractice2) BuildTask(new DmccCuedTaskSwitchingPractice2TaskBuilder());
      if (_taskConfig.enableRemedial2) BuildTask(new DmccCuedTaskSwitchingRemedial2TaskBuilder());
      if (_taskConfig.enableTutorial3) BuildTask(new DmccCuedTaskSwitchingTutorial3TaskBuilder());
      if (_taskConfig.enablePractice3) BuildTask(new DmccCuedTaskSwitchingPractice3TaskBuilder());
      if (_taskConfig.enableRemedial3) BuildTask(new DmccCuedTaskSwitchingRemedial3TaskBuilder());
      if (_taskConfig.enableAssessment) BuildTask(new DmccCuedTaskSwitchingAssessmentTaskBuilder());
    }

    protected void BuildTask(CoreTaskBuilder builder)
    {
      Tasks.Add(ConfigureBuilder(builder).BuildTask());
    }

    /// <summary>
    /// Each builder gets its own shallow copy of the config, because it writes the phase's
    /// dataset into it.
    /// </summary>
    protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
    {
      builder.DataSource = DataSource;
      builder.TaskConfig = ShallowCloneConfig(_taskConfig);
      builder.ViewElements = ViewElements;
      builder.BuilderConfig = null;
      return builder;
    }

    /// <summary>
    /// Loads the trial file once (the file at trialJsonFile if there is one, else the dataset
    /// asset datasetId) and applies the timing to every phase's trials.
    /// </summary>
    protected virtual void CreateDataSource()
    {
      var dataSource = new DmccCuedTaskSwitchingDataSource();
      dataSource.Configure(new DmccCuedTaskSwitchingDataSourceConfig
      {
        datasetSourceAssetSet = (ViewElements as DmccCuedTaskSwitchingTaskControllerViewElements).datasetSourceAssetSet,
        timingConfig = _taskConfig.TimingConfig as DmccCuedTaskSwitchingTimingConfig,
        fixedTrials = _taskConfig.fixedTrials,
        fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
        fixedPracticeTrials2 = _taskConfig.fixedPracticeTrials2,
        fixedPracticeTrials3 = _taskConfig.fixedPracticeTrials3,
        datasetId = _taskConfig.datasetId,
        trialJsonFile = _taskConfig.trialJsonFile
      });
      DataSource = dataSource;
    }

    protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfig)
    {
      return CoreTPCloneUtil.CtpShallowClone(taskConfig);
    }
  }
}

using CoreSequence;
using NewMuri.Core;
using TaskPattern;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// Shared base for the cued task switching phase builders: the task, the trial sequence
  /// controller, the stimulus and response views and the loggers on the infinite sequence
  /// algorithm. Phase builders choose the dataset (UseDataset) and set the item configurator in
  /// BaseBuilder.
  /// </summary>
  public class DmccCuedTaskSwitchingBaseTaskBuilder : CoreTaskBuilder
  {
    protected DmccCuedTaskSwitchingTaskConfig _taskConfig => TaskConfig as DmccCuedTaskSwitchingTaskConfig;
    protected CoreTaskControllerViewElements _viewElements => ViewElements as CoreTaskControllerViewElements;
    protected DmccCuedTaskSwitchingDataSource _dataSource => DataSource as DmccCuedTaskSwitchingDataSource;

    /// <summary>
    /// Every phase starts on the infinite sequence algorithm; practice and remedial then limit
    /// its length.
    /// </summary>
    protected override CoreGeneralTaskBuilder BaseBuilder()
    {
      CoreGeneralTaskBuilder builder = base.BaseBuilder();
      builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
      return builder;
    }

    protected override GeneralTask UseTask()
    {
      return new DmccCuedTaskSwitchingTask();
    }

    protected override GeneralTaskTrialConfig UseTrialConfig(ITaskTimingConfig timingConfig = null)
    {
      return new DmccCuedTaskSwitchingTaskTrialConfig
      {
        timingConfig = timingConfig as DmccCuedTaskSwitchingTimingConfig
      };
    }

    /// <summary>
    /// Phases override this to supply the tutorial controller.
    /// </summary>
    protected override GeneralTrialSequenceController UseTrialSequenceController()
    {
      return new DmccCuedTaskSwitchingTrialSequenceController();
    }

    protected override GeneralTaskView UseStimulusView()
    {
      return new DmccCuedTaskSwitchingStimulusView();
    }

    protected override ITaskViewElements UseStimulusViewElements()
    {
      return _viewElements.TaskElements.StimulusViewElements;
    }

    protected override GeneralTaskResponseView UseResponseView()
    {
      return new DmccCuedTaskSwitchingResponseView();
    }

    protected override ITaskViewElements UseResponseViewElements()
    {
      return _viewElements.TaskElements.ResponseViewElements;
    }

    protected override ICoreTaskLoggingMeta UseLoggingMeta()
    {
      return _taskConfig.LoggingMeta;
    }

    protected override ICoreTaskLogger UseTaskLogger()
    {
      return new DmccCuedTaskSwitchingTaskLogger();
    }

    protected override GeneralTaskTrialLogger UseTrialLogger()
    {
      return new DmccCuedTaskSwitchingTrialLogger();
    }

    protected override GeneralTaskSummaryLogger UseSummaryLogger()
    {
      return new DmccCuedTaskSwitchingSummaryLogger();
    }

    protected override GeneralTaskAccumulator UseAccumulator()
    {
      return new DmccCuedTaskSwitchingAccumulator();
    }

    /// <summary>
    /// The base has no dataset; each phase builder picks one by key.
    /// </summary>
    protected virtual DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
    {
      return null;
    }

    /// <summary>
    /// The key is ignored; every call gives a new configurator.
    /// </summary>
    protected virtual DmccCuedTaskSwitchingItemConfigurator ItemConfiguratorWithKey(string stimTypeKey)
    {
      return new DmccCuedTaskSwitchingItemConfigurator();
    }

    /// <summary>
    /// Pairs the dataset with the stimulus set already placed in the task config.
    /// </summary>
    protected virtual DmccCuedTaskSwitchingItemConfiguratorConfig ItemConfiguratorConfig(
      DmccCuedTaskSwitchingDataset dataset)
    {
      return new DmccCuedTaskSwitchingItemConfiguratorConfig
      {
        dataset = dataset,
        stimulusSet = _taskConfig.stimulusSet
      };
    }
  }
}

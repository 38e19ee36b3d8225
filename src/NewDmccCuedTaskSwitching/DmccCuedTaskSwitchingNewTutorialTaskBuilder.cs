using CoreSequence;
using CoreTP;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// The scripted tutorial: the "default" trials run through the tutorial trial sequence
  /// controller, whose named sequences a tutorial script runs one at a time, without the
  /// instruction pages.
  /// </summary>
  public class DmccCuedTaskSwitchingNewTutorialTaskBuilder : DmccCuedTaskSwitchingAssessmentTaskBuilder
  {
    protected override ICoreTaskTros UseCoreTaskTros()
    {
      return null;
    }

    /// <summary>
    /// The context id ties the tutorial controller to the stage of this task type.
    /// </summary>
    protected override GeneralTrialSequenceController UseTrialSequenceController()
    {
      return new DmccCuedTaskSwitchingTutorialTrialSequenceController(
        GlobalServiceProvider.GetContextId<Stimuli.NewDmccCuedTaskSwitchingTaskStageInfo>());
    }

    protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
    {
      return dataSource.DatasetWithKey("default");
    }
  }
}

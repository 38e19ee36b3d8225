using CoreTP;
using NewMuri;
using NewMuri.Core;

namespace NewDmccCuedTaskSwitching
{
  /// <summary>
  /// Runs every trial of the "practice" dataset once, introduced by the "practice" page; its task
  /// reports whether the practice was failed. The later practice and the remedial builders derive
  /// from it and change the task, dataset and pages.
  /// </summary>
  public class DmccCuedTaskSwitchingPracticeTaskBuilder : DmccCuedTaskSwitchingAssessmentTaskBuilder
  {
    protected override CoreGeneralTaskBuilder BaseBuilder()
    {
      CoreGeneralTaskBuilder builder = base.BaseBuilder();
      // The dataset was placed in the config by the base.
      builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(_taskConfig.dataset.Trials.Count));
      return builder;
    }

    protected override TaskPattern.GeneralTask UseTask()
    {
      return new DmccCuedTaskSwitchingPracticeTask();
    }

    protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
    {
      return dataSource.DatasetWithKey("practice");
    }

    protected override ICoreTaskTros UseCoreTaskTros()
    {
      return new MuriTutorialTros();
    }

    protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
    {
      return new MuriTutorialsTrosConfig
      {
        tutorialKeys = new[] { "practice" }
      };
    }
  }
}

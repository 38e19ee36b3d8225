/*
 * Assessment variant with its own task type and the configured dataset id. Both tutorial hooks
 * return null, so no tutorial configuration is supplied.
 */
using TaskPattern;
using CoreTP;

namespace NewMuriMulti
{
public class MuriMultiTaskOnlyTaskBuilder : MuriMultiAssessmentTaskBuilder
{
  protected override GeneralTask UseTask()
  {
    return new MuriMultiTaskOnlyTask();
  }

  protected override MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
  {
    return dataSource.DatasetWithKey(_taskConfig.datasetId);
  }

  protected override ICoreTaskTros UseCoreTaskTros()
  {
    return null;
  }

  protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
  {
    return null;
  }
}
}

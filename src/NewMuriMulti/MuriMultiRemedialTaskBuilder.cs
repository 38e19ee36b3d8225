/*
 * Inherits the practice builder's sequence and no-feedback setup, but uses the "remedial" dataset,
 * which is built from the same fixed list as practice. It has its own task type and the single
 * "remedial" tutorial key.
 */
using TaskPattern;

namespace NewMuriMulti
{
public class MuriMultiRemedialTaskBuilder : MuriMultiPracticeTaskBuilder
{
  protected override GeneralTask UseTask()
  {
    return new MuriMultiRemedialTask();
  }

  protected override MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
  {
    return dataSource.DatasetWithKey("remedial");
  }

  protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
  {
    return new NewMuri.MuriTutorialTros();
  }

  protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
  {
    var config = new NewMuri.MuriTutorialsTrosConfig();
    config.tutorialKeys = new[] { "remedial" };
    return config;
  }
}
}

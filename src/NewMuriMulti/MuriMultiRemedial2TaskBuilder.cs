/*
 * Inherits the practice builder's sequence algorithm and no-feedback view, but uses the
 * "remedial2" dataset, which is built from the same fixed list as practice2. It also uses its own
 * task type and all six multi tutorial keys.
 */
using TaskPattern;

namespace NewMuriMulti
{
public class MuriMultiRemedial2TaskBuilder : MuriMultiPracticeTaskBuilder
{
  protected override GeneralTask UseTask()
  {
    return new MuriMultiRemedial2Task();
  }

  protected override MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
  {
    return dataSource.DatasetWithKey("remedial2");
  }

  protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
  {
    return new NewMuri.MuriTutorialTros();
  }

  protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
  {
    var config = new NewMuri.MuriTutorialsTrosConfig();
    config.tutorialKeys = new[] { "multi-practice-initial", "multi-color-practice", "multi-shape-practice", "multi-edge-practice", "multi-direction-practice", "multi-mix-practice" };
    return config;
  }
}
}

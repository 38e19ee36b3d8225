/*
 * Builds a tutorial task with tutorial task and view types and the keys "multi-practice-initial"
 * and "multi-color-practice". These are the same keys as selector 1 of
 * MuriMultiSelectedTutorialTaskBuilder. It runs on the zero-trial "tutorial" dataset, so the
 * tutorial keys decide what it covers.
 */
using TaskPattern;

namespace NewMuriMulti
{
public class MuriMultiTutorialTaskBuilder : MuriMultiAssessmentTaskBuilder
{
  /** PROTECTED **/

  protected override CoreGeneralTaskBuilder BaseBuilder()
  {
    // The assessment BaseBuilder runs unchanged, so the empty tutorial dataset and the first
    // stimulus set are still stored in the config.
    return base.BaseBuilder();
  }

  protected override GeneralTask UseTask()
  {
    return new NewMuri.MuriTutorialTask();
  }

  protected override GeneralTaskView UseStimulusView()
  {
    return new NewMuri.MuriTutorialStimulusView();
  }

  protected override GeneralTaskResponseView UseResponseView()
  {
    return new NewMuri.MuriTutorialResponseView();
  }

  protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
  {
    return new NewMuri.MuriTutorialTros();
  }

  protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
  {
    var config = new NewMuri.MuriTutorialsTrosConfig();
    config.tutorialKeys = new[] { "multi-practice-initial", "multi-color-practice" };
    return config;
  }

  protected override MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
  {
    return dataSource.DatasetWithKey("tutorial");
  }
    }
}

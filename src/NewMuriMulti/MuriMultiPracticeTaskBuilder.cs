/*
 * Builds the first practice task. It runs the assessment pipeline on the "practice" dataset, swaps
 * in a simple-sequence algorithm sized to that dataset and disables trial feedback. Both remedial
 * builders inherit this BaseBuilder.
 */
using TaskPattern;

namespace NewMuriMulti
{
public class MuriMultiPracticeTaskBuilder : MuriMultiAssessmentTaskBuilder
{
  /** PROTECTED **/

  protected override CoreGeneralTaskBuilder BaseBuilder()
  {
    CoreGeneralTaskBuilder builder = base.BaseBuilder();

    // The dataset is set by base.BaseBuilder, so the count is read here after that call. For
    // example, a fixedPracticeTrials value of "0,1,2" gives 3 steps.
    int trialCount = _taskConfig.dataset.Trials.Count;

    builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(trialCount));

    builder.SetTaskViewConfig(UseTaskViewConfig(trialFeedbackEnabled: false));

    return builder;
  }

  protected override GeneralTask UseTask()
  {
    return new MuriMultiPracticeTask();
  }

  protected override MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
  {
    return dataSource.DatasetWithKey("practice");
  }

  protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
  {
    return new NewMuri.MuriTutorialTros();
  }

  protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
  {
    var config = new NewMuri.MuriTutorialsTrosConfig();
    config.tutorialKeys = new[] { "practice" };
    return config;
  }
}
}

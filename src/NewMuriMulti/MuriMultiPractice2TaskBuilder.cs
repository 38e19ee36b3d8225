/*
 * Builds the second practice task. It runs the assessment pipeline on the "practice2" dataset,
 * then replaces the algorithm with a simple sequence that covers every trial once and turns trial
 * feedback off. The task runs two tutorial keys: the initial one and the direction one.
 */
using TaskPattern;

namespace NewMuriMulti
{
public class MuriMultiPractice2TaskBuilder : MuriMultiAssessmentTaskBuilder
{
  /** PROTECTED **/

  protected override CoreGeneralTaskBuilder BaseBuilder()
  {
    CoreGeneralTaskBuilder builder = base.BaseBuilder();

    // This read is only valid after base.BaseBuilder, which stores the dataset in the task config.
    // An empty "practice2" dataset gives a count of 0.
    int trialCount = _taskConfig.dataset.Trials.Count;

    builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(trialCount));

    builder.SetTaskViewConfig(UseTaskViewConfig(trialFeedbackEnabled: false));

    return builder;
  }
    
  protected override GeneralTask UseTask()
  {
    return new MuriMultiPractice2Task();
  }
    
  protected override MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
  {
    return dataSource.DatasetWithKey("practice2");
  }
    
  protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
  {
    return new NewMuri.MuriTutorialTros();
  }
    
  protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
  {
    var config = new NewMuri.MuriTutorialsTrosConfig();
    config.tutorialKeys = new[] { "multi-practice-initial", "multi-direction-practice"  };
    return config;
  }
    }
}

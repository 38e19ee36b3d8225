/*
 * Builds the baseline tutorial run from the tutorial task, the tutorial stimulus and response
 * views, and a tutorial runner given seven keys, "cued-baseline-01" through "cued-baseline-07" in
 * order. Unlike the other tutorial builders, it also replaces the dataset with the data source's
 * "tutorial" set.
 */
using CoreTP;
using Newtonsoft.Json;
using NewMuri;
using NewMuri.Core;
using NewMuriHub;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
 
namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingTutorialTaskBuilder : DmccCuedTaskSwitchingAssessmentTaskBuilder
  {
    protected override CoreGeneralTaskBuilder BaseBuilder()
    {
      // Only forwards to the base builder and adds nothing.
      return base.BaseBuilder();
    }
    protected override TaskPattern.GeneralTask UseTask()
    {
      return new MuriTutorialTask();
    }
    protected override TaskPattern.GeneralTaskView UseStimulusView()
    {
      return new MuriTutorialStimulusView();
    }
    protected override TaskPattern.GeneralTaskResponseView UseResponseView()
    {
      return new MuriTutorialResponseView();
    }
    protected override ICoreTaskTros UseCoreTaskTros()
    {
      return new MuriTutorialTros();
    }
    protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
    {
      // The keys are listed in the order they are given to the tutorial config.
      return new MuriTutorialsTrosConfig()
      {
        tutorialKeys = new[]
        {
          "cued-baseline-01",
          "cued-baseline-02",
          "cued-baseline-03",
          "cued-baseline-04",
          "cued-baseline-05",
          "cued-baseline-06",
          "cued-baseline-07",
        },
      };
    }
    protected override DmccCuedTaskSwitchingDataset UseDataset(
      DmccCuedTaskSwitchingDataSource dataSource)
    {
      // The "tutorial" set is always empty: the data source builds it with CreateZeroTrials and
      // does not apply timing to it.
      return dataSource.DatasetWithKey("tutorial");
    }
  }
}

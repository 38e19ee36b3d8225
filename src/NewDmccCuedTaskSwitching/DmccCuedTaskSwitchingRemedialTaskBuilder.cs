/*
 * Builds the first remedial run from three parts: the remedial task, the "remedial" dataset, and
 * tutorial settings under the "remedial" key.
 */
using UnityEngine;
using CoreTP;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NewMuri;
using NewMuri.Core;
using NewMuriHub;
using Object = UnityEngine.Object;
 
namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingRemedialTaskBuilder : DmccCuedTaskSwitchingPracticeTaskBuilder
  {
    protected override TaskPattern.GeneralTask UseTask()
    {
      return new DmccCuedTaskSwitchingRemedialTask();
    }
    protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
    {
      // This set has the same trials as "practice", because the data source builds both from
      // fixedPracticeTrials.
      return dataSource.DatasetWithKey("remedial");
    }
    protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
    {
      return new MuriTutorialTros();
    }
    protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
    {
      return new MuriTutorialsTrosConfig
      {
        tutorialKeys = new[]
        {
          "remedial",
        },
      };
    }
  }
}

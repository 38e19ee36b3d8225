/*
 * Builds the second remedial run from three parts: the remedial task, the "remedial2" dataset, and
 * tutorial settings under the "remedial" key.
 */
using UnityEngine;
using CoreTP;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NewMuri;
using NewMuri.Core;
using NewMuriHub;
 
namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingRemedial2TaskBuilder : DmccCuedTaskSwitchingPracticeTaskBuilder
  {
    protected override TaskPattern.GeneralTask UseTask()
    {
      return new DmccCuedTaskSwitchingRemedialTask();
    }
    protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
    {
      // The data source builds this set from fixedPracticeTrials2.
      return dataSource.DatasetWithKey("remedial2");
    }
    protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
    {
      return new MuriTutorialTros();
    }
    protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
    {
      // The tutorial key is "remedial", the same key the other remedial builders use.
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

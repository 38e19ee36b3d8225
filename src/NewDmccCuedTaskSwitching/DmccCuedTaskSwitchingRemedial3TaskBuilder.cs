/*
 * Supplies the inherited practice builder with the task, trial set and tutorial settings for a
 * remedial run, and adds no steps of its own.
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
  /// <summary>
  /// Like the Remedial2 builder, this one uses the remedial task and the "remedial2" dataset, not
  /// "remedial3".
  /// </summary>
  public class DmccCuedTaskSwitchingRemedial3TaskBuilder : DmccCuedTaskSwitchingPracticeTaskBuilder
  {
    protected override TaskPattern.GeneralTask UseTask()
    {
      return new DmccCuedTaskSwitchingRemedialTask();
    }
    protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
    {
      // The "remedial2" set holds the trials chosen by fixedPracticeTrials2, while the data
      // source's "remedial3" set, built from fixedPracticeTrials3, is not selected here.
      return dataSource.DatasetWithKey("remedial2");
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

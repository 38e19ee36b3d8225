/*
 * Builds an assessment run with the task-only task and the "default" dataset. That dataset comes
 * from fixedTrials, or from all loaded items when that list is empty.
 */
using UnityEngine;
using CoreTP;
using Newtonsoft.Json;
using NewMuri;
using NewMuri.Core;
using NewMuriHub;
using Object = UnityEngine.Object;
 
namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingTaskOnlyTaskBuilder :
    DmccCuedTaskSwitchingAssessmentTaskBuilder
  {
    protected override TaskPattern.GeneralTask UseTask()
    {
      return new DmccCuedTaskSwitchingTaskOnlyTask();
    }
    protected override DmccCuedTaskSwitchingDataset UseDataset(
      DmccCuedTaskSwitchingDataSource dataSource)
    {
      return dataSource.DatasetWithKey("default");
    }
    protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
    {
      // Both tutorial hooks return null, so this run gets no tutorial settings.
      return null;
    }
    protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
    {
      return null;
    }
  }
}

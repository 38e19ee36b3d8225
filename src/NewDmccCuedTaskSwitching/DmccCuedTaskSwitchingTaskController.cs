/*
 * Supplies the routed controller with this task's tasks provider and a RemedialTaskRunner; each
 * override returns a new instance.
 */
using CoreTP;
using Newtonsoft.Json;
using NewMuri;
using NewMuri.Core;
using NewMuriHub;
using UnityEngine;
using Object = UnityEngine.Object;
 
namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingTaskController : MuriRoutedController
  {
    protected override ITasksProvider CreateTasksProvider()
    {
      return new DmccCuedTaskSwitchingTasksProvider();
    }
 
    protected override ITaskRunner CreateTaskRunner()
    {
      return new RemedialTaskRunner();
    }
  }
}

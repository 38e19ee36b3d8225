/*
 * Supplies the routed controller with this module's tasks provider and a RemedialTaskRunner.
 */
using NewMuri.Core;
using NewMuriHub;

namespace NewMuriMulti
{
public class MuriMultiTaskController : MuriRoutedController
{
  protected override ITasksProvider CreateTasksProvider()
  {
    return new MuriMultiTasksProvider();
  }

  protected override ITaskRunner CreateTaskRunner()
  {
    return new RemedialTaskRunner();
  }
}
}

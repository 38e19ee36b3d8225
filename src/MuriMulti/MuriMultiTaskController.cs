using JALVOTIA.Core;
using MuriHub;
using TaskPattern;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MuriMulti
{
    /// <summary>
    /// Supplies the multi-round provider and a remedial task runner.
    /// </summary>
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

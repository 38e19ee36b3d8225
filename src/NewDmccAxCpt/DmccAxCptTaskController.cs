using NewMuri.Core;
using NewMuriHub;

namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt task controller class.
    /// </summary>
    public class DmccAxCptTaskController : MuriRoutedController
    {
        protected override ITasksProvider CreateTasksProvider()
        {
            return new DmccAxCptTasksProvider();
        }

        /// <summary>
        /// The remedial runner decides when the remedial stages run; the provider itself never adds
        /// them.
        /// </summary>
        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }
    }
}

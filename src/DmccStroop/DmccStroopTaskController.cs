/*
 * A routed controller that supplies the Stroop tasks provider and runs tasks with a remedial task
 * runner.
 */
using NewMuriHub;

using NewMuri.Core;

using CoreTP;
using TaskPattern;
using NewMuri;
using NewDmccStroop;

namespace DmccStroop {
	public class DmccStroopTaskController : MuriRoutedController {

		#region MuriTaskController

		protected override ITasksProvider CreateTasksProvider() {
			return new DmccStroopTasksProvider();
		}

		protected override ITaskRunner
			CreateTaskRunner() {
			return new RemedialTaskRunner();
		}
		#endregion
	}
}

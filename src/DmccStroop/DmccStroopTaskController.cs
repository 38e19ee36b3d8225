using MuriHub;

using JALVOTIA.Core;
using BraviRa.Data;

using CoreTP;
using CoreTP.Unity;
using TaskPattern;
using MURI;

namespace DmccStroop {
	/// <summary>
	/// Wires this task's provider to a runner that handles remedial phases.
	/// </summary>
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

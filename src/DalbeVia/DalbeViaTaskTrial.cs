using TaskPattern;
using MURI;
using JALVOTIA.Core;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DalbeVia {
    /// <summary>
    /// Trial type that also carries its keyboard response settings.
    /// </summary>
    public class DalbeViaTaskTrial : SquaredTaskTrial {
		public NewGeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
	}
}

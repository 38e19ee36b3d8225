/*
 * A squared task trial that also carries a keyboard response input configuration.
 */
using TaskPattern;
using NewMuri;
using NewMuri.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using JALVOTIA.Core;

namespace DalbeVia {
    public class DalbeViaTaskTrial : SquaredTaskTrial {
		public NewGeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
	}
}

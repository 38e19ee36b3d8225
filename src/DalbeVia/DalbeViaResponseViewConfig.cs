using UnityEngine;
using TaskPattern;
using NewMuri;
using NewMuri.Core;
using JALVOTIA.Core;

namespace DalbeVia
{
	// This Config class is used to generate what the user will see for the response stage
	public class DalbeViaResponseViewConfig : ITaskViewConfig, ITaskResponseViewKeyboardInputConfig
	{

		/// <summary>
		/// The item containing data to generate the different parts of the response stage
		/// </summary>
		public DalbeViaItemConfig itemConfig;

		/// <summary>
		/// The timing settings of the task
		/// </summary>
		public DalbeViaTimingConfig timingConfig;

		public NewGeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
	}
}

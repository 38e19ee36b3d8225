/*
 * Settings for DmccSternbergResponseView: button labels from itemConfig, button opacities from
 * taskConfig, and the keyboard input object.
 */
using TaskPattern;
using NewMuri.Core;
using NewDmccSternberg;
using JALVOTIA.Core;

namespace DmccSternberg
{
	public class DmccSternbergResponseViewConfig : ITaskViewConfig
	{
		public DmccSternbergItemConfig									itemConfig;
		public DmccSternbergTimingConfig 								timingConfig;
		public DmccSternbergTaskConfig									taskConfig;
		public NewGeneralTaskResponseKeyboardInputConfig 						keyboardInputConfig;
	}
}

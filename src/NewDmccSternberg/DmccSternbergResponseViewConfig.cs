/*
 * Response view settings: the item config that supplies labels, keyboard bindings, and alphas for
 * enabled and disabled buttons.
 */
using TaskPattern;
using NewMuri.Core;

namespace NewDmccSternberg
{
    public class DmccSternbergResponseViewConfig : ITaskViewConfig
    {
        public DmccSternbergItemConfig itemConfig;
        public DmccSternbergTimingConfig timingConfig;
		public GeneralTaskResponseKeyboardInputConfig keyboardInputConfig;
		public float enabledButtonAlpha;
		public float disabledButtonAlpha;
    }
}

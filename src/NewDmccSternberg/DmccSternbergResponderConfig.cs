/*
 * Adds the timing config whose trialTimeoutTime sets the responder's timeout.
 */
using TaskPattern;

namespace NewDmccSternberg {
	public class DmccSternbergResponderConfig : GeneralTaskResponderConfig {
		public DmccSternbergTimingConfig timingConfig;
	}
}

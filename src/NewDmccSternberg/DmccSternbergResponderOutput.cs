/*
 * Response timestamps and timeout flag; responseTime is -1 on a timeout.
 */
using TaskPattern;

namespace NewDmccSternberg {

	public class DmccSternbergResponderOutput : GeneralTaskResponderOutput {
		public double responseTime;
		public double responseStartTime;
		public bool timedOut;
	}
}

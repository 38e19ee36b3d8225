/*
 * Response timestamps; responseTime is -1 when the trial timed out.
 */
using TaskPattern;


namespace DmccSternberg
{
	public class DmccSternbergResponderOutput : GeneralTaskResponderOutput
	{
		public double responseTime;
		public double responseStartTime;
		public bool timedOut;
	}
	
}

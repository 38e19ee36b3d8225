/*
 * Carries the timeout flag and both timestamps to DalbeViaTask.EvaluateTrial.
 */
using TaskPattern;

namespace DalbeVia
{
    public class DalbeViaResponderOutput : GeneralTaskResponderOutput
    {
        public bool timedOut;
        public double responseTime;
        public double responseStartTime;
	}
}

/*
 * Per-trial timing and response values, with 0 as the response on timeout.
 */
using TaskPattern;

namespace NewVelveTor
{
    public class VelveTorTaskTrialResult : GeneralTaskTrialResult
    {
        public double presentationTime;
        public double responseTime;
        public double responseTimeHW;
        public double responseStartTime;
        public double responseStartTimeHW;
        public int response;
    }
}

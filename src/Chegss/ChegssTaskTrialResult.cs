/*
 * Per-trial result that ChegssTask fills from the response step: presentation and response times
 * with hardware variants, plus the given and correct responses.
 */
using TaskPattern;

namespace Chegss
{
    public class ChegssTaskTrialResult : GeneralTaskTrialResult
    {
        public double presentationTime;
        public double responseTime;
        public double responseTimeHW;
        public double responseStartTime;
        public double responseStartTimeHW;
        public string response;
        public string correctResponse;
    }
}

/*
 * Per-trial result record: presentation, response and response-start times, some also in an HW
 * form, plus the given and the correct response.
 */
using TaskPattern;

namespace MatchToSample
{
    public class MatchToSampleTaskTrialResult : GeneralTaskTrialResult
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

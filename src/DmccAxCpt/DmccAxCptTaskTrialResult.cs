/*
 * Per-trial record filled by DmccAxCptTask.EvaluateTrial. response is 0 on timeout, and
 * mindWanderingResponse is -1 when no mind-wandering prompt was presented. The present*Time fields
 * come from the stimulus view.
 */
using UnityEngine;
using TaskPattern;
using NewDmccAxCpt;
namespace DmccAxCpt
{
    public class DmccAxCptTaskTrialResult: GeneralTaskTrialResult
    {
        public double presentationTime;
        public double responseTime;
        public double responseStartTime;
        public double firstResponseTime;
        public int firstResponse;
        public int secondResponse;
        public int response;
        public double probeResponseStartTime;
        public bool presentedMindWandering;
        public double mindWanderingResponseTime;
        public int mindWanderingResponse;

        public double   presentCueTime;
        public double   presentProbeTime;
        public double   presentBorderTime;
    }
}

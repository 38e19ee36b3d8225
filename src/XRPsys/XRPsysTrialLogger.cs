using EFMat;
using LightJson;
using TaskPattern;

namespace XRPsys
{
    /// <summary>
    /// Writes an XRPsys task's log: Start, one Trial record per result, any Abort, the Summary and
    /// End.
    /// </summary>
    public class XRPsysTrialLogger : EFMatTrialLogger
    {
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var record = new JsonObject { { "Event", "Trial" }, { "Time", BGC.Utility.Epoch.Time } };
            foreach (var field in ((XRPsysTrialResult)taskTrialResult).Record)
            {
                record[field.Key] = field.Value;
            }
            trialLog?.LogJsonObject(record);
        }

        public override void AddAbortRequest(AbortRequest request)
        {
            trialLog?.LogJsonObject(new JsonObject { { "Event", "Abort" }, { "Time", BGC.Utility.Epoch.Time } });
        }

        public void End(JsonObject summary)
        {
            trialLog?.LogJsonObject(new JsonObject { { "Event", "Summary" }, { "Summary", summary } });
            EndTrialLogger();
        }
    }
}

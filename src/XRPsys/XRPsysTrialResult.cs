using LightJson;
using TaskPattern;

namespace XRPsys
{
    /// <summary>
    /// One XRPsys trial as its log entry holds it; it is also the feedback shown after it.
    /// </summary>
    public class XRPsysTrialResult : GeneralTaskTrialResult, ITaskTrialFeedbackProperties
    {
        public JsonObject Record;
    }
}

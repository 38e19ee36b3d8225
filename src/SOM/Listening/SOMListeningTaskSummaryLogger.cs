using NewMuri.Core;

namespace SOM.Listening
{
    /// <summary>
    /// Writes the Listening trial counts to the battery log as "SOMListeningSummary".
    /// </summary>
    public class SOMListeningTaskSummaryLogger : SOM.Core.SomTaskSummaryLogger
    {
        public SOMListeningTaskSummaryLogger(PartLoggingMeta loggingMeta) : base("SOMListeningSummary", loggingMeta)
        {
        }
    }
}

using NewMuri.Core;

namespace SOM.MART
{
    /// <summary>
    /// Writes the MART trial counts to the battery log as "MARTSummary".
    /// </summary>
    public class MARTTaskSummaryLogger : SOM.Core.SomTaskSummaryLogger
    {
        public MARTTaskSummaryLogger(PartLoggingMeta loggingMeta) : base("MARTSummary", loggingMeta)
        {
        }
    }
}

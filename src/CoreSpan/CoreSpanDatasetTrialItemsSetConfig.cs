/*
 * Per-item configurations for one trial, each a CoreSpanItemConfig.
 */
using System.Collections.Generic;


namespace CoreSpan
{
    public class CoreSpanDatasetTrialItemsSetConfig
    {
        public List<CoreSpanItemConfig> itemConfigs = new List<CoreSpanItemConfig>();
    }
}

/*
 * Ordered items of one trial, one per character of its sequence.
 */
using System.Collections.Generic;

namespace CoreSpan
{
    public class CoreSpanDatasetTrialItemsSet
    {
        public List<CoreSpanDatasetItem> items = new List<CoreSpanDatasetItem>();
    }
}

/*
 * Carries the dataset's trial items that CoreSpanTask hands each stimulus view.
 */
using TaskPattern;

namespace CoreSpan
{
    public class CoreSpanStimulusViewConfig : ITaskViewConfig
    {
        public CoreSpanDatasetTrialItemsSetConfig items;
    }
}

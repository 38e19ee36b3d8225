using TaskPattern;
using NewDmccAxCpt;

namespace DmccAxCpt
{
    /// <summary>
    /// The stimulus view's settings for the current trial; the durations are the item's.
    /// </summary>
    public class DmccAxCptStimulusViewConfig : ITaskViewConfig
    {
        public DmccAxCptTaskConfig taskConfig;
        public DmccAxCptItemConfig itemConfig;
        public DmccAxCptTimingConfig timingConfig;
    }
}

/*
 * Item display settings and timing that a stimulus view reads.
 */
using TaskPattern;

namespace NewMuriHub
{
    public class MuriHubStimulusViewConfig: ITaskViewConfig
    {
        public MuriHubItemConfig itemConfig;
        public MuriHubTimingConfig timingConfig;
    }
}

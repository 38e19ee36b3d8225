/*
 * The phase's dataset the configurator draws trials from, and its timing.
 */
using TaskPattern;

namespace Chegss
{
    public class ChegssItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public ChegssDataset dataset;
        public ChegssTimingConfig timingConfig;
    }
}

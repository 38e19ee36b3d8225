/*
 * The dataset the item configurator draws trials from, and the timing it passes on.
 */
using TaskPattern;

namespace MatchToSample
{
    public class MatchToSampleItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public MatchToSampleDataset dataset;
        public MatchToSampleTimingConfig timingConfig;
    }
}

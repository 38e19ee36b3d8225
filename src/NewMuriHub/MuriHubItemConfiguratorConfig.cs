/*
 * The dataset and stimulus set that the item configurator reads trials and stimuli from.
 */
using TaskPattern;

namespace NewMuriHub
{
    public class MuriHubItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public MuriHubDataset dataset;
        public MuriHubStimulusSet stimulusSet;
    }
}

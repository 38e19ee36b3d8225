/*
 * Pairs a phase's dataset with its stimulus set for the item configurator.
 */
using TaskPattern;

namespace NewMuriMulti
{
    public class MuriMultiItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public MuriMultiDataset dataset;
        public MuriMultiStimulusSet stimulusSet;
    }
}

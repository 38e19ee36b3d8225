/*
 * Inputs for the item configurator: the dataset whose trials are indexed and the stimulus set that
 * resolves colour names.
 */
using TaskPattern;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public DmccCuedTaskSwitchingDataset dataset;
        public DmccCuedTaskSwitchingStimulusSet stimulusSet;

    }
}

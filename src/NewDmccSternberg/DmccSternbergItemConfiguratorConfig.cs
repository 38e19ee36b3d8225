/*
 * Gives the item configurator the dataset whose trials it indexes, plus a stimulus set.
 */
using TaskPattern;

namespace NewDmccSternberg
{
    public class DmccSternbergItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public DmccSternbergDataset dataset;
        public DmccSternbergStimulusSet stimulusSet;
    }
}

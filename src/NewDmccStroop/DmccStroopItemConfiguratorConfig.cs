using TaskPattern;

namespace NewDmccStroop
{
    /// <summary>
    /// The phase's dataset and the stimulus set its trials are shown with.
    /// </summary>
    public class DmccStroopItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public DmccStroopDataset dataset;
        public DmccStroopStimulusSet stimulusSet;
    }
}

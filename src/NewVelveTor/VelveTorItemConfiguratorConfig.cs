using TaskPattern;

namespace NewVelveTor
{
    /// <summary>
    /// The phase dataset the trials come from and the stimulus set their ink colours come from.
    /// </summary>
    public class VelveTorItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public VelveTorDataset dataset;
        public VelveTorStimulusSet stimulusSet;
    }
}

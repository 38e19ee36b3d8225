using TaskPattern;

namespace NewLanneVo
{
    /// <summary>
    /// The phase's dataset, whose trials the item configurator takes in turn, and the stimulus set
    /// that turns their stimulus keys into sprites.
    /// </summary>
    public class LanneVoItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public LanneVoDataset dataset;
        public LanneVoStimulusSet stimulusSet;
    }
}

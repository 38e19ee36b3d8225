using TaskPattern;

namespace NewDmccAxCpt
{
    /// <summary>
    /// What the item configurator builds each trial from.
    /// </summary>
    public class DmccAxCptItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public DmccAxCptDataset dataset;
        public DmccAxCptStimulusSet stimulusSet;
        public NewMuri.Core.ICoreViewElementsProvider viewElementsProvider;
    }
}

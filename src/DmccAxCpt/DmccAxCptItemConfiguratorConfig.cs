/*
 * Inputs for DmccAxCptItemConfigurator: the dataset whose trials it indexes, the stimulus set, and
 * the view elements provider copied into each trial config.
 */
using NewMuri.Core;
using TaskPattern;
using NewDmccAxCpt;


namespace DmccAxCpt {
    public class DmccAxCptItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public DmccAxCptDataset dataset;
        public DmccAxCptStimulusSet stimulusSet;
        public ICoreViewElementsProvider viewElementsProvider;
    }
}

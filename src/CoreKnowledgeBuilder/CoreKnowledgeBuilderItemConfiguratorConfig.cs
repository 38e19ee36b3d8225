
namespace CoreKnowledgeBuilder {
    //call the Item Configurator tool which is in the TaskPattern Library
    public class CoreKnowledgeBuilderItemConfiguratorConfig : TaskPattern.ITaskItemConfiguratorConfig {
        /// <summary>
        /// The dataset supplies each next item, and the first string of stimulusSet prefixes the
        /// stimulus text.
        /// </summary>
        public CoreKnowledgeBuilderDataset dataset;
        public CoreKnowledgeBuilderStimulusSet stimulusSet;
    }
}

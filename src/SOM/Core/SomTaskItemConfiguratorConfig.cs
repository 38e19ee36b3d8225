using TaskPattern;

namespace SOM.Core
{
    /// <summary>
    /// The dataset a SOM task's item configurator hands out trials from.
    /// </summary>
    public class SomTaskItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public ITaskDataset dataset;
    }
}

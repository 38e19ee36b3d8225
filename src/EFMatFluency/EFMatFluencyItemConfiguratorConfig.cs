using System.Collections.Generic;
using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// The items one fluency phase runs, in order.
    /// </summary>
    public class EFMatFluencyItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public List<EFMatFluencyDatasetItem> items;
    }
}

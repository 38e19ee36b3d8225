using System.Collections.Generic;
using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// The datasets a fluency run may draw from.
    /// </summary>
    public class EFMatFluencyDataSourceConfig : ITaskDataSourceConfig
    {
        public List<EFMatFluencyDataset> datasets;
    }
}

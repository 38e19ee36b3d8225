using System.Collections.Generic;
using TaskPattern;

namespace EFMatCongruency
{
    /// <summary>
    /// The datasets a congruency task's data source holds, by key.
    /// </summary>
    public class EFMatCongruencyDataSourceConfig : ITaskDataSourceConfig
    {
        public Dictionary<string, EFMatCongruencyDataset> datasets;
    }
}

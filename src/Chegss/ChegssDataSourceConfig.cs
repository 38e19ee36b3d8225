/*
 * Hands the scene's trials asset and the item selector to ChegssDataSource.
 */
using Algorithm.ItemSelector;
using TaskPattern;

namespace Chegss
{
    public class ChegssDataSourceConfig : ITaskDataSourceConfig
    {
        public ChegssDatasetSourceAsset datasetSourceAsset;
        public IItemSelector itemSelector;
    }
}

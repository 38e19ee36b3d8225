/*
 * Carries the scene's trial asset and the stage's item selector to the data source.
 */
using Algorithm.ItemSelector;
using TaskPattern;

namespace MatchToSample
{
    public class MatchToSampleDataSourceConfig : ITaskDataSourceConfig
    {
        public MatchToSampleDatasetSourceAsset datasetSourceAsset;
        public IItemSelector itemSelector;
    }
}

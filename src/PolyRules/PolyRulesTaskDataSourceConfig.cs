/*
 * Settings for the data source: where the trial JSON comes from, an optional inline JSON override,
 * the swap interval range and the trial generation properties.
 */
using NewMuri;
using TaskPattern;
using LightJson;

namespace PolyRules
{
    public class PolyRulesTaskDataSourceConfig : ITaskDataSourceConfig
    {
        public DatasetSourceAssetSet DatasetSourceAssetSet { get; set; }
        public int MinTrialsBetweenSwaps;
        public int MaxTrialsBetweenSwaps;

        public string DatasetId { get; set; }
        
        public JsonValue DatasetSourceJsonOverride { get; set; }

        public ITrialGenerationProperties TrialGenerationProps { get; set; }
    }
}

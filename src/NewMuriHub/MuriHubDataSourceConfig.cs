/*
 * Data source settings: the JSON asset set, trial timing and an optional comma-separated list of
 * trial indices.
 */
using NewMuri;
using NewMuri.Core;
using TaskPattern;

namespace NewMuriHub
{
    public class MuriHubDataSourceConfig : ITaskDataSourceConfig
    {
        public DatasetSourceAssetSet datasetSourceAssetSet;
        public MuriHubTimingConfig timingConfig;
        public string fixedTrials;
    }
}

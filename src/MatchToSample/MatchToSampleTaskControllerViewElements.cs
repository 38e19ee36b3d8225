using NewMuri.Core;

namespace MatchToSample
{
    /// <summary>
    /// The match-to-sample scene's elements and its trials.
    /// </summary>
    public class MatchToSampleTaskControllerViewElements : CoreTaskControllerViewElements
    {
        public MatchToSampleDatasetSourceAsset datasetSourceAsset;
    }
}

using NewMuri.Core;

namespace Chegss
{
    /// <summary>
    /// The Chegss scene's elements and its trials.
    /// </summary>
    public class ChegssTaskControllerViewElements : CoreTaskControllerViewElements
    {
        public ChegssDatasetSourceAsset datasetSourceAsset;
    }
}

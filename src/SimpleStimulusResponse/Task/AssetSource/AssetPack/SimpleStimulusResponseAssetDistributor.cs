using System.Collections.Generic;
using Algorithm.IndexSelector;
using SimpleStimulusResponse.Task.AssetSource.Resources;

namespace SimpleStimulusResponse.Task.AssetSource.AssetPack
{
    /// <summary>
    /// The assets listed under one id; each draw hands out one of them, chosen by the selector (in
    /// order without one). PrepareSelector must run after the last asset is added.
    /// </summary>
    public class SimpleStimulusResponseAssetDistributor
    {
        private readonly List<ISimpleStimulusResponseResource> assets = new List<ISimpleStimulusResponseResource>();
        private readonly IIndexSelector selector;

        public SimpleStimulusResponseAssetDistributor(IIndexSelector selector)
        {
            this.selector = selector ?? new InOrderIndexSelector();
        }

        public void AddAsset(ISimpleStimulusResponseResource asset)
        {
            assets.Add(asset);
        }

        public void PrepareSelector()
        {
            selector.Prepare(assets.Count);
        }

        public object DistributeAsset()
        {
            return assets[selector.NextIndex()].AssetObject;
        }
    }
}

/*
 * Maps string ids to distributors, each of which collects the resources that share one id and
 * hands them out through the pack's index selector. Initialize calls CreateEntries, which
 * subclasses override, and then PrepareDistributors, so selectors are prepared only after every
 * asset is added. The audio, texture and video packs pair downloaded items with JSON resource
 * entries by file path. The label pack instead uses each label's text as the asset itself.
 */
using System.Collections.Generic;
using Algorithm.IndexSelector;
using BGC.Audio;
using LightJson;
using SimpleStimulusResponse.Task.AssetSource.Resources;
using Tasks.Shared.TextureLoader;
using UnityEngine;

namespace SimpleStimulusResponse.Task.AssetSource.AssetPack
{
    public class SimpleStimulusResponseAssetPack
    {
        public SimpleStimulusResponseAssetPackConfig config;

        /// <summary>
        /// One distributor per id; repeated ids add to the same distributor rather than replacing
        /// it.
        /// </summary>
        protected Dictionary<string, SimpleStimulusResponseAssetDistributor> IdToDistributor { get; private set; } = new();

        public SimpleStimulusResponseAssetPack(SimpleStimulusResponseAssetPackConfig config)
        {
            this.config = config;
        }

        /// <summary>
        /// Order matters: entries must be in place before PrepareDistributors runs, and the method
        /// returns this so creation and initialization can be chained.
        /// </summary>
        public SimpleStimulusResponseAssetPack Initialize()
        {
            CreateEntries();
            PrepareDistributors();
            return this;
        }

        /// <summary>
        /// Adds nothing in the base class, so a base pack ends up with no ids.
        /// </summary>
        protected virtual SimpleStimulusResponseAssetPack CreateEntries()
        {
            return this;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown id; ContainsID can be checked first.
        /// </summary>
        public object GetAsset(string id)
        {
            return IdToDistributor[id].DistributeAsset();
        }

        /// <summary>
        /// Each new distributor is built with config.assetSelector. For example, two entries with
        /// id "a" give one distributor holding two assets.
        /// </summary>
        protected void AddEntry(string id, ISimpleStimulusResponseResource asset)
        {
            if (!IdToDistributor.ContainsKey(id))
            {
                IdToDistributor.Add(id, new SimpleStimulusResponseAssetDistributor(config.assetSelector));
                IdToDistributor[id].AddAsset(asset);
            }
            else
            {
                IdToDistributor[id].AddAsset(asset);
            }
        }

        /// <summary>
        /// Wraps each downloaded asset in a new AssetInfo resource together with its JSON entry. An
        /// entry such as {"id":"x","file":"f.wav"} is added under "x" only if "f.wav" is a key in
        /// downloadedAssets; otherwise it is skipped.
        /// </summary>
        protected void AddIdToAssetPairs<T, AssetInfo>(Dictionary<string, T> downloadedAssets, JsonArray resourcesInfoArray)
        where AssetInfo: SimpleStimulusResponseResourceBase, new()
        {
            foreach (JsonObject assetInfo in resourcesInfoArray)
            {
                // Skip the assets that can't be loaded
                if (!assetInfo.ContainsKey("file")) continue;
                // The JsonValue is used as a string key through LightJson's implicit conversion.
                var filePath = assetInfo["file"];
                if (!downloadedAssets.ContainsKey(filePath)) continue;

                // Add a new distributor for the new asset id
                var assetId = assetInfo["id"];
                var newAssetObject = new AssetInfo();

                newAssetObject.AssetObject = downloadedAssets[filePath];
                newAssetObject.ResourceInfo = assetInfo;

                AddEntry(assetId, newAssetObject);
            }
        }

        /// <summary>
        /// Called after all entries exist so each distributor's selector is prepared over its full
        /// asset list.
        /// </summary>
        protected void PrepareDistributors()
        {
            foreach (SimpleStimulusResponseAssetDistributor distributor in IdToDistributor.Values)
            {
                distributor.PrepareSelector();
            }
        }

        public bool ContainsID(string id)
        {
            return IdToDistributor.ContainsKey(id);
        }
    }

    public class SimpleStimulusResponseAssetPackConfig
    {
        public string packKey;
        /// <summary>
        /// Left null unless set; every distributor in the pack receives this same selector setting.
        /// </summary>
        public IIndexSelector assetSelector = null;
    }

    // Stimulus resources
    public class SimpleStimulusResponseAudioClipAssetPack : SimpleStimulusResponseAssetPack
    {
        private readonly Dictionary<string, IBGCStream> downloadedAudio;
        private readonly JsonArray resourcesInfoArray;

        public SimpleStimulusResponseAudioClipAssetPack(SimpleStimulusResponseAssetPackConfig config, Dictionary<string, IBGCStream> downloadedAudio, JsonArray resourcesInfoArray) : base(config)
        {
            this.downloadedAudio = downloadedAudio;
            this.resourcesInfoArray = resourcesInfoArray;
        }

        protected override SimpleStimulusResponseAssetPack CreateEntries()
        {
            AddIdToAssetPairs<IBGCStream, SimpleStimulusResponseAudioResource>(downloadedAudio, resourcesInfoArray);
            return this;
        }
    }

    public class SimpleStimulusResponseTextureAssetPack : SimpleStimulusResponseAssetPack
    {
        private readonly Dictionary<string, Texture2DLoader> downloadedImages;
        private readonly JsonArray resourcesInfoArray;

        public SimpleStimulusResponseTextureAssetPack(SimpleStimulusResponseAssetPackConfig config, Dictionary<string, Texture2DLoader> downloadedImages, JsonArray resourcesInfoArray) : base(config)
        {
            this.downloadedImages = downloadedImages;
            this.resourcesInfoArray = resourcesInfoArray;
        }

        protected override SimpleStimulusResponseAssetPack CreateEntries()
        {
            AddIdToAssetPairs<Texture2DLoader, SimpleStimulusResponseImageResource>(downloadedImages, resourcesInfoArray);
            return this;
        }
    }

    public class SimpleStimulusResponseVideoAssetPack : SimpleStimulusResponseAssetPack
    {
        private Dictionary<string, string> downloadedVideos;
        private JsonArray resourcesInfoArray;

        public SimpleStimulusResponseVideoAssetPack(SimpleStimulusResponseAssetPackConfig config, Dictionary<string, string> downloadedVideos, JsonArray resourcesInfoArray) : base(config)
        {
            this.downloadedVideos = downloadedVideos;
            this.resourcesInfoArray = resourcesInfoArray;
        }

        protected override SimpleStimulusResponseAssetPack CreateEntries()
        {
            AddIdToAssetPairs<string, SimpleStimulusResponseVideoResource>(downloadedVideos, resourcesInfoArray);
            return this;
        }
    }

    public class SimpleStimulusResponseLabelAssetPack : SimpleStimulusResponseAssetPack
    {
        private readonly JsonArray labelArray;
        private readonly JsonArray resourcesInfo;

        public SimpleStimulusResponseLabelAssetPack(SimpleStimulusResponseAssetPackConfig config, JsonArray labelArray, JsonArray resourcesInfo) : base(config)
        {
            this.labelArray = labelArray;
            this.resourcesInfo = resourcesInfo;
        }

        /// <summary>
        /// Each label's text is stored directly as the asset, so no downloaded files are involved.
        /// </summary>
        protected override SimpleStimulusResponseAssetPack CreateEntries()
        {
            foreach (JsonObject label in labelArray)
            {
                string id = label.Get("id", "");
                string labelText = label.Get("label", "");
                // A missing id or label is logged, but the entry is still added, using the empty
                // string.
                if (id == "" || labelText == "")
                {
                    Debug.LogError("id or label not found for label object");
                }

                // Picks the first resource whose id matches, or null when none does, so
                // ResourceInfo can be null.
                JsonValue resourceInfo = System.Linq.Enumerable.FirstOrDefault(resourcesInfo, (JsonValue resource) =>
                              {
                                  return ((JsonObject)resource).Get("id", "") == id;
                              });

                JsonObject resourceEntry = (JsonObject)resourceInfo;
                AddEntry(id, new SimpleStimulusResponseLabelResource { AssetObject = labelText, ResourceInfo = resourceEntry });
            }

            return this;
        }
    }
}

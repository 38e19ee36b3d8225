using System.Collections.Generic;
using System.Linq;
using LightJson;
using TaskPattern;

namespace SOM.Core
{
    /// <summary>
    /// Hands a SOM task its trials in dataset order. Configure loads the tracks bundle's clips
    /// into the trials; the task waits for IsDoneLoading before it starts.
    /// </summary>
    public class SomTaskItemConfigurator<TItem> : ITaskItemConfigurator where TItem : SomTaskItemConfig, new()
    {
        private SomTaskDataset<TItem> dataset;
        private int trialIndex = -1;

        public bool IsDoneLoading { get; private set; }

        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            dataset = (SomTaskDataset<TItem>)((SomTaskItemConfiguratorConfig)config).dataset;
            SomTracksManifest.LoadClips(dataset.TracksAssetBundle, dataset.Items.SelectMany(x => x.stimulusItems));
            IsDoneLoading = true;
            return this;
        }

        /// <summary>
        /// Moves to the trial of the update's index.
        /// </summary>
        public void Update(GeneralTaskItemConfiguratorParams update)
        {
            trialIndex = update.trialIndex;
        }

        public bool HasNoMoreTrials => trialIndex < 0 || trialIndex >= dataset.Items.Count;

        public TItem CurrentItem => dataset.Items[trialIndex];

        public TItem CurrentTrial => CurrentItem;

        public List<string> GetAllButtonKeysInTask()
        {
            return dataset.GetAllUsedButtons().Select(x => x.instrumentConfigKey).ToList();
        }

        public JsonObject GetTrialsSetupLogObject()
        {
            var trials = new JsonArray();
            foreach (TItem item in dataset.Items)
            {
                trials.Add(item.id);
            }
            return new JsonObject
            {
                { "TracksAssetBundle", dataset.TracksAssetBundle?.BundleName },
                { "Trials", trials }
            };
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Downloadable;
using LightJson;
using TaskPattern;

namespace SOM.Core
{
    /// <summary>
    /// The trials of a SOM task, read from the trial definitions ({"default": [trial, ...]}, each
    /// trial with an "id") against the tracks manifest. With a list of trial ids only those run,
    /// in that order; without one, every trial of the set.
    /// </summary>
    public class SomTaskDataset<TItem> : ITaskDataset where TItem : SomTaskItemConfig, new()
    {
        public List<TItem> Items { get; } = new List<TItem>();
        public DownloadableAssetBundle TracksAssetBundle { get; private set; }

        public void Load(JsonValue tracksManifestJson, JsonValue trialDefinitionsJson, DownloadableAssetBundle tracksAssetBundle, List<string> trialIds, string key)
        {
            TracksAssetBundle = tracksAssetBundle;
            var tracks = new SomTracksManifest(tracksManifestJson);
            List<JsonObject> definitions = (trialDefinitionsJson.AsJsonObjectOrThrow()[key].AsJsonArray
                ?? throw new FormatException($"The trial definitions have no \"{key}\" list."))
                .Select(x => x.AsJsonObjectOrThrow()).ToList();
            IEnumerable<JsonObject> chosen = trialIds == null ? definitions : trialIds.Select(id =>
                definitions.FirstOrDefault(x => x.Get("id", "") == id) ?? throw new FormatException($"Trial \"{id}\" is not in the trial definitions."));

            foreach (JsonObject definition in chosen)
            {
                var item = new TItem
                {
                    id = definition.Get("id", ""),
                    definition = definition,
                    instructions = new SomInstructionsConfig
                    {
                        text = definition.Get("instructions", ""),
                        duration = definition.Get("instructionsDuration", 0f)
                    },
                    stimulusItems = definition.GetJsonArrayOrThrow("stimuli").Select(x => tracks.CreateClipSet(x.AsJsonObjectOrThrow())).ToList()
                };
                JsonArray buttons = definition.Get<JsonArray>("buttons", null);
                item.buttons = buttons != null ? SomTracksManifest.Buttons(buttons.Select(x => x.AsString)) : DefaultButtons(item, tracks);
                Read(item, definition);
                Items.Add(item);
            }
        }

        /// <summary>
        /// The buttons of a trial whose definition names none: the instruments of the song of its
        /// first clip set.
        /// </summary>
        protected virtual List<SomResponseButtonConfig> DefaultButtons(TItem item, SomTracksManifest tracks)
        {
            return SomTracksManifest.Buttons(tracks.Instruments(item.definition.GetJsonArrayOrThrow("stimuli")[0].AsJsonObjectOrThrow().GetStringOrThrow("song")));
        }

        /// <summary>
        /// Reads the task's own keys of a trial definition.
        /// </summary>
        protected virtual void Read(TItem item, JsonObject definition)
        {
        }

        /// <summary>
        /// Every button the trials use, once per instrument key.
        /// </summary>
        public List<SomResponseButtonConfig> GetAllUsedButtons()
        {
            return Items.SelectMany(x => x.buttons).GroupBy(x => x.instrumentConfigKey).Select(x => x.First()).ToList();
        }
    }
}

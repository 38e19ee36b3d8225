/*
 * Turns the dataset JSON array into trial items, one per element, reading each field by its JSON
 * key.
 */
using LightJson;
using NewMuri;
using System.Collections.Generic;

namespace NewMuriHub
{
    public class MuriHubDatasetConfigLoader : DatasetConfigLoader
    {
        public List<MuriHubDatasetItem> Items { get; set; }

        protected override void ParseArray(JsonArray json)
        {
            // A null array returns before Items is created, which leaves Items null on a new
            // loader.
            if (json == null)
            {
                return;
            }

            // Each parse replaces the list rather than appending to it. Without fixedTrials,
            // CreateTrials uses this same list object as its trials.
            Items = new List<MuriHubDatasetItem>();

            foreach (JsonValue trialJson in json)
            {
                Items.Add(new MuriHubDatasetItem()
                {
                    cue = (string)trialJson["cue"],
                    category = (string)trialJson["category"],
                    probe = (string)trialJson["probe"],
                    task = (string)trialJson["task"],
                    responseTyp = (string)trialJson["responseTyp"],
                    sceneItemMemory = (string)trialJson["sceneItemMemory"],
                    faceItemMemory = (string)trialJson["faceItemMemory"],
                    responseLevel = (string)trialJson["responseLevel"],
                    inputGateSwitch = (string)trialJson["inputGateSwitch"],
                    outputGateSwitch = (string)trialJson["outputGateSwitch"],
                    responseSwitch = (string)trialJson["responseSwitch"],
                    correctResponse = (int)trialJson["correctResponse"]
                });
            }
        }
    }
}

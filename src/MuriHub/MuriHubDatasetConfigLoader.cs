namespace MuriHub
{
    using System.Collections.Generic;
    using LightJson;
    using NewMuri;

    /*
        - First iteration of a Loader, which wraps the JSON data structure.
        - The structure in this class defines an interface between the json and user programming.
        - Note that the loader makes no determination about the true storage semantics of the underlying data.
    */
    ///
    /// <summary>
    /// Json data of each trial for this task. 
    /// </summary>
    public class MuriHubDatasetConfigLoader : DatasetConfigLoader
    {
        public List<MuriHubDatasetItem> Items { get; set; }

        protected override void ParseArray(JsonArray json)
        {
            // A null array leaves Items null, and a data source that then builds trials from it
            // will fail.
            if (json is null) return;

            Items = new List<MuriHubDatasetItem>();
            foreach (JsonValue itemJson in json)
            {
                // The explicit casts convert each JSON value to the field type; missing keys are
                // not checked here.
                Items.Add(new MuriHubDatasetItem
                {
                    cue = (string)itemJson["cue"],
                    category = (string)itemJson["category"],
                    probe = (string)itemJson["probe"],
                    task = (string)itemJson["task"],
                    responseTyp = (string)itemJson["responseTyp"],
                    sceneItemMemory = (string)itemJson["sceneItemMemory"],
                    faceItemMemory = (string)itemJson["faceItemMemory"],
                    responseLevel = (string)itemJson["responseLevel"],
                    inputGateSwitch = (string)itemJson["inputGateSwitch"],
                    outputGateSwitch = (string)itemJson["outputGateSwitch"],
                    responseSwitch = (string)itemJson["responseSwitch"],
                    correctResponse = (int)itemJson["correctResponse"],
                });
            }
        }
    }
}

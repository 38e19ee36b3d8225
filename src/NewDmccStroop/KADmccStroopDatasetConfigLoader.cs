using System.Collections.Generic;
using LightJson;
using NewMuri;
using Newtonsoft.Json;

namespace NewDmccStroop
{
    /// <summary>
    /// Reads the same trial array with every field of a trial by its name, the element lists too:
    /// Stimulus (with its Before and After flankers), Responses (with their keys), Flankers,
    /// BackgroundColor and ShowBackground. Fields a trial lacks keep their defaults.
    /// </summary>
    public class KADmccStroopDatasetConfigLoader : DatasetConfigLoader, IDmccStroopDatasetConfigLoader
    {
        public List<DmccStroopDatasetItem> Items { get; set; }

        protected override void ParseArray(JsonArray json)
        {
            Items = JsonConvert.DeserializeObject<List<DmccStroopDatasetItem>>(json.ToString());
        }
    }
}

using System.Collections.Generic;
using LightJson;
using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// A trial's config with its trial elements: UsesElements when the trial shows any after its
    /// response, their settings from the trial file, and where their scene elements are found by key.
    /// </summary>
    public class CoreTaskTrialConfig : GeneralTaskTrialConfig
    {
        public bool UsesElements { get; set; }
        public List<JsonObject> TrialElementConfigs { get; set; }
        public ICoreViewElementsProvider ViewElementsProvider { get; set; }
    }
}

using System.Collections.Generic;
using System.Linq;
using LightJson;
using SOM.Core;

namespace SOM.Listening
{
    /// <summary>
    /// The Listening trials, and the evaluator that scores their answers. A trial whose definition
    /// names no buttons gets one per clip set, for the first instrument that plays in it.
    /// </summary>
    public class SOMListeningTaskDataset : SomTaskDataset<SOMListeningTaskItemConfig>
    {
        public SOMListeningTaskTrialEvaluator Evaluator { get; } = new SOMListeningTaskTrialEvaluator();

        protected override List<SomResponseButtonConfig> DefaultButtons(SOMListeningTaskItemConfig item, SomTracksManifest tracks)
        {
            return SomTracksManifest.Buttons(item.definition.GetJsonArrayOrThrow("stimuli").Select(x =>
            {
                JsonObject clipSet = x.AsJsonObjectOrThrow();
                JsonArray playing = clipSet.Get<JsonArray>("instruments", null);
                return playing != null ? playing[0].AsString : tracks.Instruments(clipSet.GetStringOrThrow("song"))[0];
            }));
        }
    }
}

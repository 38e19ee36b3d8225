using System.Linq;
using LightJson;
using SOM.Core;

namespace SOM.MART
{
    /// <summary>
    /// The MART trials, and the evaluator that scores their taps.
    /// </summary>
    public class MARTTaskDataset : SomTaskDataset<MARTTaskItemConfig>
    {
        public MARTTaskTrialEvaluator Evaluator { get; } = new MARTTaskTrialEvaluator();

        protected override void Read(MARTTaskItemConfig item, JsonObject definition)
        {
            item.targets = definition.Get("targets", new JsonArray()).Select(x => x.AsString).ToList();
        }
    }
}

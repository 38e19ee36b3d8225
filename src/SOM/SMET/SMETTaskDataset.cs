using LightJson;
using SOM.Core;

namespace SOM.SMET
{
    /// <summary>
    /// The SMET trials, and the evaluator that scores their answers.
    /// </summary>
    public class SMETTaskDataset : SomTaskDataset<SMETTaskItemConfig>
    {
        public SMETTaskTrialEvaluator Evaluator { get; } = new SMETTaskTrialEvaluator();

        protected override void Read(SMETTaskItemConfig item, JsonObject definition)
        {
            item.initialStimulusDelay = definition.Get("initialDelay", 0f);
            item.betweenStimulusDelay = definition.Get("betweenDelay", 0f);
            item.correctAnswerIsSame = definition["same"].AsBoolean;
        }
    }
}

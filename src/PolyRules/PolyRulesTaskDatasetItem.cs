/*
 * One generated trial: the rule set, the stimulus and two answer shapes, which answer is correct,
 * the swap flag and default display timings.
 */
using BGC.Extensions;
using LightJson;
using UnityEngine;

namespace PolyRules
{
    public class PolyRulesTaskDatasetItem
    {
        public float stimDuration = 2.0f;
        public float responseTimoutTime = 8.0f;
        public bool swap;

        public PolyRulesRuleSet ruleSet;
        public ShapeBuildInstructions stimulus;
        public ShapeBuildInstructions answer1;
        public ShapeBuildInstructions answer2;
        public int correctIndex;

        public JsonValue ToJson()
        {
            // CorrectAnswer is written as "Answer1" for index 0 and "Answer2" for any other value,
            // the same strings that the trial data JSON uses.
            var json = new JsonObject
            {
                { "Swap", swap },
                { "RuleSet", ruleSet.ToJson() },
                { "Stimulus", stimulus.ToJson() },
                { "Answer1", answer1.ToJson() },
                { "Answer2", answer2.ToJson() },
                { "CorrectAnswer", correctIndex == 0 ? "Answer1" : "Answer2" }
            };
            return json;
        }
    }
}

/*
 * Parses the task's JSON dataset description into plain objects. FromJson walks the top-level
 * properties and fills the intro texts, the default shape and default trial data, a dictionary of
 * rule sets keyed by id, the list of trials and an optional randomization section.
 * PolyRulesTrialGeneratorConfig.FromJson turns that last section into a list of rule set ids and
 * lists of enum values. Unknown keys are ignored, and absent keys leave fields at their defaults.
 */
using System.Collections.Generic;
using System.Linq;
using LightJson;

namespace PolyRules
{
    public class PolyRulesTrialDataConfigSet
    {
        public string introText1;
        public string introText2;
        public PolyRulesPropertySet defaultShape;
        public PolyRulesTrialDataConfig defaultTrialData;
        /// <summary>
        /// Initialised empty, so a dataset without RuleSets or TrialData still has empty
        /// collections instead of null.
        /// </summary>
        public Dictionary<string, PolyRulesRuleSet> ruleSets = new Dictionary<string, PolyRulesRuleSet>();
        public List<PolyRulesTrialDataConfig> trialData = new List<PolyRulesTrialDataConfig>();
        /// <summary>
        /// Null unless the JSON has an AddRandomization section.
        /// </summary>
        public PolyRulesTrialGeneratorConfig generatorConfig;

        public static PolyRulesTrialDataConfigSet FromJson(JsonObject json)
        {
            var dataset = new PolyRulesTrialDataConfigSet();

            foreach (var (propName, token) in json)
            {
                switch (propName)
                {
                    case "IntroText1":
                        dataset.introText1 = token.AsString;
                        break;
                    case "IntroText2":
                        dataset.introText2 = token.AsString;
                        break;
                    case "DefaultShape":
                        dataset.defaultShape = PolyRulesPropertySet.FromJson(token.AsJsonObject);
                        break;
                    case "DefaultTrialData":
                        dataset.defaultTrialData = PolyRulesTrialDataConfig.FromJson(token.AsJsonObject);
                        break;
                    case "RuleSets":
                        foreach (var (rulesetId, rulesetToken) in token.AsJsonObject)
                        {
                            var ruleset = PolyRulesRuleSet.FromJson(rulesetToken.AsJsonObject);
                            // The JSON key becomes the rule set's Id, so the id always matches its
                            // dictionary key.
                            ruleset.Id = rulesetId;
                            dataset.ruleSets.Add(rulesetId, ruleset);
                        }

                        break;
                    case "TrialData":
                        // Trials keep their array order.
                        foreach (var trialToken in token.AsJsonArray)
                        {
                            dataset.trialData.Add(PolyRulesTrialDataConfig.FromJson(trialToken.AsJsonObject));
                        }

                        break;
                    case "AddRandomization":
                        dataset.generatorConfig = PolyRulesTrialGeneratorConfig.FromJson(token.AsJsonObject);
                        break;
                }
            }

            return dataset;
        }
    }

    public class PolyRulesTrialGeneratorConfig
    {
        /// <summary>
        /// Each list stays null when its key is absent, unlike the pre-filled collections of the
        /// dataset class.
        /// </summary>
        public List<string> ruleSetIds;
        public List<PolyRulesShape> shapes;
        public List<PolyRulesColor> colors;
        public List<PolyRulesTexture> textures;
        public List<PolyRulesSize> sizes;

        public static PolyRulesTrialGeneratorConfig FromJson(JsonObject jsonObject)
        {
            var generatorConfig = new PolyRulesTrialGeneratorConfig();
            foreach (var (prop, val) in jsonObject)
            {
                switch (prop)
                {
                    case "RuleSets":
                        generatorConfig.ruleSetIds = val.AsJsonArray.Select(x => x.AsString).ToList();
                        break;
                    case "Shapes":
                        generatorConfig.shapes =
                            val.AsJsonArray.Select(ParseEnum<PolyRulesShape>).ToList();
                        break;
                    case "Colors":
                        generatorConfig.colors =
                            val.AsJsonArray.Select(ParseEnum<PolyRulesColor>).ToList();
                        break;
                    case "Textures":
                        generatorConfig.textures =
                            val.AsJsonArray.Select(ParseEnum<PolyRulesTexture>).ToList();
                        break;
                    case "Sizes":
                        generatorConfig.sizes =
                            val.AsJsonArray.Select(ParseEnum<PolyRulesSize>).ToList();
                        break;
                }
            }

            return generatorConfig;
        }

        private static T ParseEnum<T>(JsonValue val) where T : struct, System.Enum
        {
            // Enum.TryParse here is case-sensitive and also accepts numeric strings, so "3" yields
            // the value 3 even if no member has it.
            if (System.Enum.TryParse<T>(val.AsString, out var ruleType))
            {
                return ruleType;
            }

            // An unrecognised name silently becomes default(T), the enum's zero value, instead of
            // raising an error.
            return default;
        }
    }
}

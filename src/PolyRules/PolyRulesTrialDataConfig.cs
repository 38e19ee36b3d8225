/*
 * One trial entry from JSON, in which any field may be missing. The fixed generator starts from a
 * shallow clone of the default entry and applies a chosen entry with OverwriteTo, so fields the
 * chosen entry leaves unset keep the default's values.
 */
using LightJson;

namespace PolyRules
{
    public class PolyRulesTrialDataConfig
    {
        public string ruleSetId;

        public PolyRulesPropertySet stimulus;
        public PolyRulesPropertySet answer1;
        public PolyRulesPropertySet answer2;
        
        public int? correctIndex;
        
        /// <summary>
        /// The property set objects are shared with the source, not copied; only the field
        /// assignments on the clone stay separate.
        /// </summary>
        public PolyRulesTrialDataConfig ShallowClone()
        {
            return new PolyRulesTrialDataConfig
            {
                ruleSetId = ruleSetId,
                stimulus = stimulus,
                answer1 = answer1,
                answer2 = answer2,
                correctIndex = correctIndex
            };
        }
        
        /// <summary>
        /// Null fields do not overwrite, so an entry that sets only CorrectAnswer keeps the
        /// target's rule set and shapes.
        /// </summary>
        public void OverwriteTo(PolyRulesTrialDataConfig target)
        {
            if (ruleSetId != null) target.ruleSetId = ruleSetId;
            if (stimulus != null) target.stimulus = stimulus;
            if (answer1 != null) target.answer1 = answer1;
            if (answer2 != null) target.answer2 = answer2;
            if (correctIndex != null) target.correctIndex = correctIndex;
        }

        public static PolyRulesTrialDataConfig FromJson(JsonObject jsonObject)
        {
            var config = new PolyRulesTrialDataConfig();
            // Unrecognized keys are ignored.
            foreach (var (key, value) in jsonObject)
            {
                switch (key)
                {
                    case "RuleSet":
                        config.ruleSetId = value.AsString;
                        break;
                    case "Stimulus":
                        config.stimulus = PolyRulesPropertySet.FromJson(value.AsJsonObject);
                        break;
                    case "Answer1":
                        config.answer1 = PolyRulesPropertySet.FromJson(value.AsJsonObject);
                        break;
                    case "Answer2":
                        config.answer2 = PolyRulesPropertySet.FromJson(value.AsJsonObject);
                        break;
                    case "CorrectAnswer":
                        // Any string other than "Answer1" or "Answer2" leaves correctIndex null,
                        // which the fixed generator rejects unless the default entry supplies an
                        // index.
                        switch (value.AsString)
                        {
                            case "Answer1":
                                config.correctIndex = 0;
                                break;
                            case "Answer2":
                                config.correctIndex = 1;
                                break;
                        }
                        break;
                }
            }

            return config;
        }
    }
}

/*
 * Turns a dataset JSON object into trial configuration: default shape, correct properties, timing
 * defaults, generation blocks, scripted navigation data and listed trials. Keys it does not handle
 * are ignored. Parsing takes two passes over the object so that each listed trial starts from the
 * file's Timing defaults whatever the key order. Each trial then copies those defaults and
 * overrides only the fields its own JSON sets.
 */
using System.Collections.Generic;
using System.Linq;
using LightJson;
using UnityEngine;
using PolyRules;

namespace GoNoGo
{
    /**
     * Configuration for all trials in the dataset file.
     */
    public class GoNoGoTrialStimulusConfigSet
    {
        /// <summary>
        /// Defaults apply when the JSON omits a key, so the lists and property sets are never null
        /// after parsing.
        /// </summary>
        public PolyRules.PolyRulesPropertySet defaultShape = new PolyRules.PolyRulesPropertySet();

        public GoNoGoTrialTimingData trialTiming = new GoNoGoTrialTimingData();

        public List<GoNoGoTrialDataConfig> trialData = new List<GoNoGoTrialDataConfig>();

        /// <summary>
        /// The default object lets GenerateTrial check its blocks directly; an empty or missing
        /// block list switches it to trialData.
        /// </summary>
        public GoNoGoGenerateTrialDataConfig generateTrialData = new GoNoGoGenerateTrialDataConfig();

        /// <summary>
        /// Matched to navigation stimuli by position, so entry n scripts the directions of stimulus
        /// n.
        /// </summary>
        public List<GoNoGoNavTrialDataConfig> navigationTrialData = new List<GoNoGoNavTrialDataConfig>();

        public PolyRules.PolyRulesPropertySet correctProperties = new PolyRules.PolyRulesPropertySet();

        public static GoNoGoTrialStimulusConfigSet FromJson(JsonObject json)
        {
            GoNoGoTrialStimulusConfigSet configSet = new GoNoGoTrialStimulusConfigSet();

            foreach (KeyValuePair<string, JsonValue> keyValue in json)
            {
                string key = keyValue.Key;
                JsonValue val = keyValue.Value;
                switch (key)
                {
                    case "DefaultShape":
                        configSet.defaultShape = PolyRulesPropertySet.FromJson(val.AsJsonObject);
                        break;
                    case "CorrectProperties":
                        configSet.correctProperties = PolyRulesPropertySet.FromJson(val.AsJsonObject);
                        break;
                    case "Timing":
                        configSet.trialTiming = GoNoGoTrialTimingData.FromJson(val.AsJsonObject);
                        break;
                    case "GenerateTrialData":
                        configSet.generateTrialData = GoNoGoGenerateTrialDataConfig.FromJson(val.AsJsonObject);
                        break;
                    case "NavigationTrialData":
                        configSet.navigationTrialData = val.AsJsonArray.Select((x) =>
                            GoNoGoNavTrialDataConfig.FromJson( (JsonObject)x )).ToList();
                        break;
                }
            }

            // This second pass runs only after trialTiming is final, so TrialData can appear
            // before Timing in the JSON.
            foreach (KeyValuePair<string, JsonValue> keyValue in json)
            {
                string key = keyValue.Key;
                JsonValue val = keyValue.Value;
                if (key == "TrialData")
                {
                    configSet.trialData = val.AsJsonArray.Select((x) => 
                        GoNoGoTrialDataConfig.FromJson((JsonObject)x, configSet.trialTiming)).ToList();
                }
            }

            return configSet;
        }
    }

    // GoNoGo trial-layered testing singular trial config
    public class GoNoGoTrialDataConfig
    {
        public GoNoGoTrialTimingData Timing;

        /// <summary>
        /// Decides whether responding or withholding is correct for this trial's collectible.
        /// </summary>
        public bool IsCorrect;

        /// <summary>
        /// Relative chance of being drawn from a block; it stays 0 when the JSON omits it.
        /// </summary>
        public double Weight;

        public PolyRules.PolyRulesPropertySet Properties;

        /// <summary>
        /// Left null so that GenerateTrial falls back to the dataset's correct properties.
        /// </summary>
        public PolyRules.PolyRulesPropertySet CorrectProperties = null;

        // convenience getters
        public double TrialDuration => Timing.TrialDuration;
        public double AppearTime => Timing.AppearTime;
        public double VisibleDuration => Timing.VisibleDuration;
        public double ResponseDuration => Timing.ResponseDuration;
        
        public static GoNoGoTrialDataConfig FromJson(JsonObject jsonObject, GoNoGoTrialTimingData defaultTiming )
        {
            // Cloning keeps one trial's timing overrides from changing the shared defaults or
            // other trials.
            var returnData = new GoNoGoTrialDataConfig()
            {
                Timing = defaultTiming.Clone(),
            };

            foreach (KeyValuePair<string, JsonValue> keyValue in jsonObject)
            {
                string key = keyValue.Key;
                JsonValue jsonValue = keyValue.Value;
                // A value of the wrong type is logged and skipped, so that field keeps its default
                // and later keys are still read.
                try
                {
                    switch (key)
                    {
                        case "IsCorrect":
                            returnData.IsCorrect = jsonValue.AsBoolean;
                            break;
                        case "TrialDuration":
                            returnData.Timing.TrialDuration = jsonValue.AsNumber;
                            break;
                        case "AppearTime":
                            returnData.Timing.AppearTime = jsonValue.AsNumber;
                            break;
                        case "VisibleDuration":
                            returnData.Timing.VisibleDuration = jsonValue.AsNumber;
                            break;
                        case "ResponseDuration":
                            returnData.Timing.ResponseDuration = jsonValue.AsNumber;
                            break;
                        case "Weight":
                            returnData.Weight = jsonValue.AsNumber;
                            break;
                        case "Properties":
                            returnData.Properties = PolyRulesPropertySet.FromJson(jsonValue.AsJsonObject);
                            break;
                        case "CorrectProperties":
                            returnData.CorrectProperties = PolyRulesPropertySet.FromJson(jsonValue.AsJsonObject);
                            break;
                    }
                }
                catch (System.Exception exception)
                {
                    UnityEngine.Debug.LogException(exception);
                }
            }
            return returnData;
        }
    }
}

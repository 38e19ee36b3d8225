/*
 * Reads trial-generation settings from JSON as a list of blocks, each holding a trial count,
 * timing data and per-trial configs. A block is read in two passes over its keys, so Timing is
 * always parsed before Trials whatever order the keys appear in. This order matters because each
 * trial config is built with the block's timing.
 */
using BGC.Scripting;
using LightJson;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using UnityEngine;

namespace GoNoGo
{
    public class GoNoGoGenerateTrialDataConfig
    {
        public static GoNoGoGenerateTrialDataConfig FromJson(JsonObject json)
        {
            // "Blocks" is required and throws if it is absent, and each element is cast to a
            // JsonObject.
            return new GoNoGoGenerateTrialDataConfig()
            {
                blocks = json.GetJsonArrayOrThrow("Blocks").Select(x => GoNoGoGenerateTrialDataConfigBlock.FromJson((JsonObject)x)).ToList()
            };
        }
        public List<GoNoGoGenerateTrialDataConfigBlock> blocks = new();
    }
    public class GoNoGoGenerateTrialDataConfigBlock
    {
        public GoNoGoTrialTimingData trialTiming = new GoNoGoTrialTimingData();
        public int trialCount;

        public List<GoNoGoTrialDataConfig> trialData = new();
        public static GoNoGoGenerateTrialDataConfigBlock FromJson(JsonObject json)
        {
            GoNoGoGenerateTrialDataConfigBlock block = new GoNoGoGenerateTrialDataConfigBlock();
            // The first pass reads only count and timing. Missing keys keep the defaults, a count
            // of 0 and a new timing object, and unknown keys are ignored.
            foreach (var (key, value) in json)
            {
                switch (key)
                {
                    case "TrialCount":
                        block.trialCount = value.AsInteger;
                        break;
                    case "Timing":
                        block.trialTiming = GoNoGoTrialTimingData.FromJson(value.AsJsonObject);
                        break;
                }
            }
            foreach (var (key, value) in json)
            {
                switch (key)
                {
                    case "Trials":
                        // If "Trials" is absent, the list stays empty.
                        block.trialData = value.AsJsonArray.Select(x => GoNoGoTrialDataConfig.FromJson((JsonObject)x, block.trialTiming)).ToList();
                        break;
                }
            }

            return block;
        }
    }
}

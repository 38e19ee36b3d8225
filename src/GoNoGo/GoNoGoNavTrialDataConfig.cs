/*
 * Builds a navigation trial data config from a JSON object, reading only the "Directions" key and
 * ignoring all others. That key must hold an array of strings, and each string is parsed into a
 * GoNoGoDirection value by its enum name.
 */
using System;
using BGC.Scripting;
using BGC.Utility;
using LightJson;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using TaskPattern;

namespace GoNoGo {
    public class GoNoGoNavTrialDataConfig {
        public List<GoNoGoDirection> Directions;

        public static GoNoGoNavTrialDataConfig FromJson(JsonObject jsonObject) {
            GoNoGoNavTrialDataConfig dataConfig = new GoNoGoNavTrialDataConfig();
            foreach (var (key, value) in jsonObject) {
                try {
                    switch (key) {
                        case "Directions":
                            dataConfig.Directions = value.AsJsonArray.Select(x => Enum.Parse<GoNoGoDirection>(x.AsString)).ToList();
                            break;
                    }
                }
                catch (Exception e) {
                    // Any exception while reading Directions, such as an element that names no
                    // enum member, is logged and the key skipped. Directions then stays null, and
                    // the config is still returned.
                    Debug.LogException(e);
                }
            }

            return dataConfig;
        }
    }
}

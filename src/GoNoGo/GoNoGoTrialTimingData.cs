/*
 * Holds four timing values for a trial and builds them from JSON. FromJson matches four key names
 * exactly and ignores any other keys. Any exception raised while reading a value is logged, and
 * that key is skipped. A field whose key is missing or skipped keeps its default of 0. Clone
 * copies all four values into a new instance, so a caller can change the copy without touching the
 * source.
 */
using System;
using UnityEngine;
using BGC.Scripting;
using LightJson;

namespace GoNoGo {
    public class GoNoGoTrialTimingData {
        public double TrialDuration;
        public double AppearTime;
        public double VisibleDuration;
        public double ResponseDuration;

        public GoNoGoTrialTimingData Clone() {
            return new GoNoGoTrialTimingData {
                TrialDuration = TrialDuration,
                AppearTime = AppearTime,
                VisibleDuration = VisibleDuration,
                ResponseDuration = ResponseDuration,
            };
        }

        /// <summary>
        /// Missing keys keep 0; for example, {"TrialDuration": 2} gives TrialDuration 2 and leaves
        /// the other three fields at 0.
        /// </summary>
        public static GoNoGoTrialTimingData FromJson(JsonObject jsonObject) {
            GoNoGoTrialTimingData timingData = new GoNoGoTrialTimingData();
            foreach (var (key, value) in jsonObject) {
                try {
                    switch (key) {
                        case "TrialDuration":
                            timingData.TrialDuration = value.AsNumber;
                            break;
                        case "AppearTime":
                            timingData.AppearTime = value.AsNumber;
                            break;
                        case "VisibleDuration":
                            timingData.VisibleDuration = value.AsNumber;
                            break;
                        case "ResponseDuration":
                            timingData.ResponseDuration = value.AsNumber;
                            break;
                    }
                }
                catch (Exception e) {
                    Debug.LogException(e);
                }
            }

            return timingData;
        }
    }
}

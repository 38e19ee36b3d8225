/*
 * Holds a start and an end time read from a JSON object as minute:second strings with up to three
 * fractional digits, and writes them back with exactly three. Each bound is parsed on its own, and
 * a flag per bound decides whether a missing or bad value throws or quietly leaves that bound at
 * zero.
 */
using LightJson;
using System;
using System.Globalization;

namespace SOM.Core
{
    public struct StartEndRange
    {
        public TimeSpan start;
        public TimeSpan end;
        /// <summary>
        /// Seconds between the bounds, negative when end precedes start; e.g. start "0:10" and end
        /// "1:42.5" give 102.5 − 10 = 92.5.
        /// </summary>
        public double duration => end.TotalSeconds - start.TotalSeconds;

        // "m\\:ss" supports e.g. "0:00", "1:42"
        // "m\\:ss\\.f" supports e.g. "0:00.0", "1:42.5"
        // "m\\:ss\\.ff" supports e.g. "0:00.00", "1:42.55"
        // "m\\:ss\\.fff" supports e.g. "0:00.001", "1:42.554"
        public static readonly string[] TimeFormats = new[] { "m\\:ss", "m\\:ss\\.f", "m\\:ss\\.ff", "m\\:ss\\.fff" };
        public static readonly string TimeFormatForLogOutput = "m\\:ss\\.fff";
        public StartEndRange(JsonValue jsonValue, bool throwIfMissingStart = false, bool throwIfMissingEnd = false)
        {
            JsonObject jsonObj = jsonValue.AsJsonObjectOrThrow();

            start = GetTimestampFromJson(jsonObj, "start", throwIfMissingStart);
            end = GetTimestampFromJson(jsonObj, "end", throwIfMissingEnd);
        }

        // output times at milliseconds resolution to avoid over-rounding (puts the start and end too much over inside the event highlight)
        public readonly JsonValue SerializeToLogObject()
        {
            // Always three fractional digits, so a parsed "1:42.5" is written as "1:42.500".
            return new JsonObject()
            {
                { "start", start.ToString(TimeFormatForLogOutput) },
                { "end", end.ToString(TimeFormatForLogOutput) }
            };
        }

        private static TimeSpan GetTimestampFromJson(JsonObject jsonObj, string key, bool throwIfMissing)
        {
            TimeSpan ret = new TimeSpan();
            if (throwIfMissing)
            {
                string timeStr = jsonObj.GetStringOrThrow(key).Trim();
                if (!TryParseTimestamp(timeStr, out ret))
                {
                    // The required path rejects an unparsable string, putting the text in the
                    // message.
                    throw new Exception(timeStr + " is not a valid time format");
                }
            }
            else if (jsonObj.ContainsKey(key))
            {
                // The optional path ignores the parse result, so an unparsable string leaves the
                // bound at TimeSpan.Zero, the value TryParseExact outputs on failure.
                TryParseTimestamp(jsonObj[key].AsString.Trim(), out ret);
            }
            return ret;
        }

        public static bool TryParseTimestamp(string str, out TimeSpan timeSpan)
        {
            // InvariantCulture means Western style comma dot decimal separator, e.g. 1,000.123
            return TimeSpan.TryParseExact(str, TimeFormats, CultureInfo.InvariantCulture, out timeSpan);
        }
    }
}

/*
 * Runs threshold perimetry, one location at a time. Begin builds the location list and the
 * per-location arrays, all indexed alike. NextTrial keeps testing the current location until
 * EvaluateTrial closes it, then asks the selector for another open one. Each seen stimulus moves
 * that location on to its next luminance. FinalizeLoggers writes the CSV and one summary to the
 * trial log and the battery log.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using BGC.Utility;
using Downloadable;
using LightJson;
using TaskPattern;

namespace XRPsysPerimetry
{
    /// <summary>
    /// Threshold perimetry. The locations, in degrees from the fixation point, are a NumSpots by
    /// NumSpots grid of the spacing around it (with the centres between its spots when asked), or
    /// the input file's lines "x, y". The item selector picks the next location among those not yet
    /// done; its luminances are shown from the first of the list on, one a trial, while they are
    /// seen, and the last one seen is its threshold (0 when none is). A trial is the inter-trial
    /// interval (random between its minimum and maximum) and the durable fixation (the gaze held on
    /// the fixation point), then the stimulus, seen when the seen button is pressed within the
    /// stimulus and the trial time out, then the feedback. At the end the thresholds go to the
    /// output file, a CSV line each: eye, x, y, threshold, presentations.
    /// </summary>
    public class XRPsysPerimetryTask : GeneralTask
    {
        /// <summary>
        /// Each step is the location's next index into LuminanceList.
        /// </summary>
        private List<(float x, float y)> locations;
        private int[] steps;
        private int[] presentations;
        private float[] thresholds;
        /// <summary>
        /// Indices of locations whose run has not ended; current is the location under test, and -1
        /// before the first pick.
        /// </summary>
        private readonly List<int> open = new List<int>();
        private int current = -1;
        private float interTrialInterval;
        private int seenCount;
        private double startTime;

        private XRPsysPerimetryTaskConfig PerimetryConfig => (XRPsysPerimetryTaskConfig)Config;

        public override void Begin(Action<ITask> taskDone)
        {
            locations = PerimetryConfig.GenerateGrid ? GridLocations() : FileLocations();
            steps = new int[locations.Count];
            presentations = new int[locations.Count];
            thresholds = new float[locations.Count];
            open.Clear();
            open.AddRange(Enumerable.Range(0, locations.Count));
            current = -1;
            seenCount = 0;
            PerimetryConfig.ItemSelector?.Initialize();
            base.Begin(taskDone);
        }

        private List<(float, float)> GridLocations()
        {
            int n = PerimetryConfig.NumSpots;
            float spacing = PerimetryConfig.GridSpacing;
            // Spots are centred on the fixation point. With NumSpots 3 and spacing 2, the grid
            // axis is -2, 0, 2 and the midpoint axis (count 2, offset 0.5) is -1, 1. Math.Max
            // keeps a count of -1 from reaching Enumerable.Range when NumSpots is 0.
            IEnumerable<float> Axis(int count, float offset) => Enumerable.Range(0, Math.Max(0, count)).Select(i => (i + offset - (n - 1) / 2f) * spacing);
            // x varies fastest and y is negated, so the first row listed has the largest y.
            var grid = Axis(n, 0).SelectMany(y => Axis(n, 0).Select(x => (x, -y)));
            var midpoints = PerimetryConfig.GenerateMidpoints ? Axis(n - 1, 0.5f).SelectMany(y => Axis(n - 1, 0.5f).Select(x => (x, -y))) : Enumerable.Empty<(float, float)>();
            return grid.Concat(midpoints).ToList();
        }

        private List<(float, float)> FileLocations()
        {
            string path = DownloadableJsonFile.LocalPath(PerimetryConfig.DataInputFilepath);
            // An empty path gives no locations, so NextTrial returns null at once and no trial
            // runs.
            if (string.IsNullOrEmpty(path))
            {
                return new List<(float, float)>();
            }
            // Lines without exactly two comma parts that both parse as invariant-culture floats
            // are dropped without notice, so a header line is skipped.
            return File.ReadAllLines(path)
                .Select(line => line.Split(','))
                .Where(parts => parts.Length == 2 && float.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out _) && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                .Select(parts => (float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture)))
                .ToList();
        }

        protected override void SetupLoggers()
        {
            startTime = Epoch.Time;
            (TrialLogger as GeneralTaskJsonTrialLogger)?.Begin(new JsonObject
            {
                { "Locations", new JsonArray(locations.Select(l => (JsonValue)new JsonArray(l.x, l.y)).ToArray()) },
                { "Luminances", new JsonArray(PerimetryConfig.LuminanceList.Select(l => (JsonValue)l).ToArray()) },
                { "EyeTestingMode", PerimetryConfig.EyeTestingMode.ToString() },
                { "CanvasMode", PerimetryConfig.CanvasMode.ToString() }
            }, null);
        }

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            // A new location is chosen only once EvaluateTrial has removed the current one from
            // open.
            if (current < 0 || !open.Contains(current))
            {
                // An empty luminance list ends the task too, since EvaluateTrial indexes
                // LuminanceList by step.
                if (open.Count == 0 || PerimetryConfig.LuminanceList.Count == 0)
                {
                    return null;
                }
                // The selector's number indexes the open list, wrapped by its count: with open {0,
                // 3, 5}, a pick of 4 gives location 3. With no selector, the first open location
                // is taken.
                current = open[(PerimetryConfig.ItemSelector?.GetNextItem() ?? 0) % open.Count];
            }
            ((XRPsysPerimetryResponseView)currentTrial.ResponseView()).feedbackTime = PerimetryConfig.feedbackTime / 1000f;
            return currentTrial;
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            // With int bounds, Unity's Random.Range excludes the maximum: 500 and 1000 give 500 to
            // 999 ms, and equal bounds give that value.
            interTrialInterval = UnityEngine.Random.Range(PerimetryConfig.interTrialIntervalMinimum, PerimetryConfig.interTrialIntervalMaximum);
            // One timer covers both the inter-trial interval and the durable fixation time,
            // converted from ms to seconds.
            CoroutineUtility.RunFunctionAfterTime((interTrialInterval + PerimetryConfig.durableFixationTime) / 1000f, () => PretrialDone(trial));
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            // A missing response output compares as null, which counts as not seen.
            bool seen = ResponseOutput(trialOutput)?.SelectedInt >= 0;
            var result = new XRPsysPerimetryTrialResult
            {
                location = current,
                x = locations[current].x,
                y = locations[current].y,
                luminance = PerimetryConfig.LuminanceList[steps[current]],
                luminanceStep = steps[current],
                eye = PerimetryConfig.EyeTestingMode.ToString(),
                canvas = PerimetryConfig.CanvasMode.ToString(),
                seen = seen,
                isCorrect = seen,
                timedOut = !seen,
                reactionTime = seen ? ((GeneralTaskResponderOutput)ResponderOutput(trialOutput)).elapsedTime * 1000 : -1,
                interTrialInterval = interTrialInterval
            };
            // A seen stimulus sets the threshold, and the short-circuit below advances the step
            // only then. For luminances 10, 20, 30 answered seen, seen, not seen, the threshold is
            // 20 after three presentations; if the first is not seen, it stays 0 after one.
            presentations[current]++;
            if (seen)
            {
                seenCount++;
                thresholds[current] = result.luminance;
            }
            // The location closes on its first unseen stimulus or after its last luminance was
            // seen.
            if (!seen || ++steps[current] >= PerimetryConfig.LuminanceList.Count)
            {
                open.Remove(current);
            }
            return result;
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            return trialResult as XRPsysPerimetryTrialResult;
        }

        protected override void FinalizeLoggers()
        {
            string eye = PerimetryConfig.EyeTestingMode.ToString();
            string output = DownloadableJsonFile.LocalPath(PerimetryConfig.DataOutputFilepath);
            if (!string.IsNullOrEmpty(output))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(output));
                // A header line, then one row per location in list order; numbers use invariant
                // culture so decimals keep a point.
                File.WriteAllLines(output, new[] { "Eye,X,Y,Threshold,Presentations" }.Concat(locations.Select((l, i) =>
                    string.Join(",", eye, l.x.ToString(CultureInfo.InvariantCulture), l.y.ToString(CultureInfo.InvariantCulture),
                        thresholds[i].ToString(CultureInfo.InvariantCulture), presentations[i]))));
            }
            // FalsePresses is read from the response view, which never resets it.
            var summary = new JsonObject
            {
                { "Eye", eye },
                { "Locations", locations.Count },
                { "Presentations", presentations.Sum() },
                { "Seen", seenCount },
                { "FalsePresses", ((XRPsysPerimetryResponseView)Trial.ResponseView()).FalsePresses },
                { "Thresholds", new JsonArray(thresholds.Select(t => (JsonValue)t).ToArray()) },
                { "OutputFile", output ?? "" },
                { "StartTime", startTime },
                { "EndTime", Epoch.Time }
            };
            (TrialLogger as GeneralTaskJsonTrialLogger)?.End(summary);
            // The same summary goes to the battery log under the task name and start time.
            LogManager.GetBatteryLog().LogJsonObject("XRPsysPerimetry", startTime, summary);
        }
    }
}

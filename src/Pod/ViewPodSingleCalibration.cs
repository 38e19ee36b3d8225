/*
 * Presents a CalibrationProfile to the viewing panel: the frequencies that were calibrated for
 * each signal source, and for a chosen source and frequency a table row for each calibration
 * point, plus the largest step error. GetLevels and GetLargestError both get their points through
 * GetCalibrationPoints. Broadband has no frequency list, so GetFrequencies returns an empty set
 * for it and the lookup ignores the frequency.
 */
using System.Collections.Generic;
using System.Linq;
using BGC.Audio.Audiometry;
using UnityEngine;

namespace Pod
{
    /// <summary>
    /// A <see cref="IViewPodCalibration"/> that represents a single calibration.
    /// </summary>
    public class ViewPodSingleCalibration : IViewPodCalibration
    {
        private CalibrationProfile profile;

        /// <summary>
        /// Creates a view for the given <paramref name="calibrationProfile"/>.
        /// </summary>
        /// <param name="calibrationProfile"> The calibration profile to view. </param>
        public ViewPodSingleCalibration(CalibrationProfile calibrationProfile)
        {
            this.profile = calibrationProfile;
        }

        /// <inheritdoc/>
        public string GetCalibrationDate() => $"{profile.CalibrationDate.ToShortDateString()} {profile.CalibrationDate.ToShortTimeString()}";

        /// <inheritdoc/>
        public SortedSet<double> GetFrequencies(FrequencySource frequencySource)
        {
            // A SortedSet returns frequencies in ascending order with duplicates merged, which
            // becomes the dropdown order. Missing data gives an empty set, never null.
            var calibratedFrequencies = new SortedSet<double>();
            switch (frequencySource)
            {
                case FrequencySource.PureTone:
                    if (profile.PureTone?.Points != null)
                    {
                        foreach (var point in profile.PureTone.Points)
                        {
                            calibratedFrequencies.Add(point.Frequency);
                        }
                    }

                    break;
                case FrequencySource.NarrowBand:
                    if (profile.Narrowband?.Points != null)
                    {
                        foreach (var point in profile.Narrowband.Points)
                        {
                            calibratedFrequencies.Add(point.Frequency);
                        }
                    }

                    break;
                case FrequencySource.BroadBand:
                    // Broadband is left empty on purpose; the panel then adds its single
                    // "Broadband" entry.
                    break;
                case FrequencySource.Oscillator:
                    if (profile.Oscillator?.Points != null)
                    {
                        foreach (var point in profile.Oscillator.Points)
                        {
                            calibratedFrequencies.Add(point.Frequency);
                        }
                    }

                    break;
                default:
                    Debug.LogError($"Unknown {nameof(FrequencySource)}: {frequencySource}");
                    break;
            }

            return calibratedFrequencies;
        }

        /// <summary>
        /// Gets the calibration points for the given <paramref name="frequencySource"/> and
        /// <paramref name="selectedFrequency"/>.
        /// </summary>
        /// <param name="frequencySource">The type of calibration.</param>
        /// <param name="selectedFrequency">The frequency to get the calibration for.</param>
        /// <returns>The corresponding calibration points.</returns>
        private List<LevelCollection.CalibrationPoint> GetCalibrationPoints(FrequencySource frequencySource, double selectedFrequency)
        {
            // Returns null when any link in the chain is missing. The exact double comparison
            // matches because the panel passes back values taken from these same Points through
            // GetFrequencies. If two entries share a frequency, the first one wins.
            switch (frequencySource)
            {
                case FrequencySource.PureTone:
                    return profile.PureTone?
                               .Points?
                               .FirstOrDefault(point => point.Frequency == selectedFrequency)?
                               .Levels?
                               .Points;

                case FrequencySource.NarrowBand:
                    return profile.Narrowband?
                               .Points?
                               .FirstOrDefault(point => point.Frequency == selectedFrequency)?
                               .Levels?
                               .Points;

                case FrequencySource.BroadBand:
                    // Broadband points sit directly on the collection, so selectedFrequency is not
                    // used here.
                    return profile.Broadband?.Points;

                case FrequencySource.Oscillator:
                    return profile.Oscillator?
                               .Points?
                               .FirstOrDefault(point => point.Frequency == selectedFrequency)?
                               .Levels?
                               .Points;

                default:
                    Debug.LogError($"Unknown {nameof(FrequencySource)}: {frequencySource}");
                    return null;
            }
        }

        /// <inheritdoc/>
        public List<(string, string, string)> GetLevels(FrequencySource frequencySource, double selectedFrequency)
        {
            List<LevelCollection.CalibrationPoint> calibrationPoints = GetCalibrationPoints(frequencySource, selectedFrequency);
            var result = new List<(string, string, string)>();
            if (calibrationPoints != null)
            {
                // The first point has no predecessor, so only later rows get a bracketed step.
                bool first = true;
                double prevLeftAtten = 0;
                double prevRightAtten = 0;
                foreach (var point in calibrationPoints)
                {
                    var levelStr = $"{point.LevelSPL} dB";
                    double leftAtten = point.LeftAttenuation;
                    double rightAtten = point.RightAttenuation;
                    // A non-finite attenuation (infinity or NaN) shows as "n/a" instead of a
                    // number.
                    var leftAttenStr = double.IsFinite(leftAtten) ? $"{leftAtten:F1} dB" : "n/a";
                    var rightAttenStr = double.IsFinite(rightAtten) ? $"{rightAtten:F1} dB" : "n/a";
                    if (!first)
                    {
                        // The step between neighbouring points. A previous attenuation of 30.0 and
                        // a current one of 40.2 give "40.2 dB [10.2]". If either value is
                        // non-finite the difference is non-finite too, so no bracket is added.
                        double leftDiff = leftAtten - prevLeftAtten;
                        double rightDiff = rightAtten - prevRightAtten;
                        if (double.IsFinite(leftDiff))
                        {
                            leftAttenStr += $" [{leftDiff:F1}]";
                        }

                        if (double.IsFinite(rightDiff))
                        {
                            rightAttenStr += $" [{rightDiff:F1}]";
                        }
                    }

                    result.Add((levelStr, leftAttenStr, rightAttenStr));
                    first = false;
                    // The previous values are updated even when non-finite, so the row after an
                    // "n/a" row also gets no bracket.
                    prevLeftAtten = leftAtten;
                    prevRightAtten = rightAtten;
                }
            }

            return result;
        }

        /// <inheritdoc/>
        public double GetLargestError(FrequencySource frequencySource, double selectedFrequency)
        {
            List<LevelCollection.CalibrationPoint> calibrationPoints = GetCalibrationPoints(frequencySource, selectedFrequency);
            // A missing point list counts as zero error. So do an empty list and a one-point list,
            // because the loop finds no pair to compare.
            if (calibrationPoints == null)
            {
                return 0.0;
            }

            var maxDifference = 0.0;
            var first = true;
            double prevLevel = 0.0;
            double prevLeftAtten = 0.0;
            double prevRightAtten = 0.0;
            foreach (var point in calibrationPoints)
            {
                double level = point.LevelSPL;
                double leftAtten = point.LeftAttenuation;
                double rightAtten = point.RightAttenuation;
                if (!first)
                {
                    // Between neighbouring points, the attenuation should change by the same
                    // amount as the SPL level. The error is how far apart the two changes are. For
                    // example, a level going from 60 to 70 (change 10) with left attenuation going
                    // from 20 to 29.5 (change 9.5) gives 0.5.
                    double levelDiff = level - prevLevel;
                    double leftDiff = leftAtten - prevLeftAtten;
                    double rightDiff = rightAtten - prevRightAtten;
                    // A channel whose change is non-finite is skipped, so only the other channel
                    // counts for that pair.
                    if (double.IsFinite(leftDiff))
                    {
                        maxDifference = System.Math.Max(System.Math.Abs(leftDiff - levelDiff), maxDifference);
                    }

                    if (double.IsFinite(rightDiff))
                    {
                        maxDifference = System.Math.Max(System.Math.Abs(rightDiff - levelDiff), maxDifference);
                    }
                }

                first = false;
                prevLevel = level;
                prevLeftAtten = leftAtten;
                prevRightAtten = rightAtten;
            }

            return maxDifference;
        }
    }
}

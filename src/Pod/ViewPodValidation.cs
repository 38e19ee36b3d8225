/*
 * Presents ValidationResults to the viewing panel through the same interface as a calibration. It
 * lists the validated frequencies for each signal source and, for a chosen source and frequency,
 * builds a row per point comparing the attempted SPL level with the measured left and right
 * levels. Each point is checked against its own target, not against the previous point, and
 * GetLargestError reports the worst such gap. Broadband has no frequency list and is looked up
 * without one.
 */
using System.Collections.Generic;
using System.Linq;
using BGC.Audio.Audiometry;
using UnityEngine;

namespace Pod
{
    /// <summary>
    /// A <see cref="IViewPodCalibration"/> that represents a validation.
    /// </summary>
    public class ViewPodValidation : IViewPodCalibration
    {
        private ValidationResults profile;

        /// <summary>
        /// Creates a view for the given <paramref name="validationResults"/>.
        /// </summary>
        /// <param name="validationResults"> The validation to view. </param>
        public ViewPodValidation(ValidationResults validationResults)
        {
            this.profile = validationResults;
        }

        /// <inheritdoc/>
        public string GetCalibrationDate() => $"{profile.ValidationDate.ToShortDateString()} {profile.ValidationDate.ToShortTimeString()}";

        /// <inheritdoc/>
        public SortedSet<double> GetFrequencies(FrequencySource frequencySource)
        {
            // Sorted and free of duplicates, so the panel's dropdown lists frequencies in
            // ascending order. Missing data gives an empty set.
            var validatedFrequencies = new SortedSet<double>();
            switch (frequencySource)
            {
                case FrequencySource.PureTone:
                    if (profile.PureTone?.Points != null)
                    {
                        foreach (var point in profile.PureTone.Points)
                        {
                            validatedFrequencies.Add(point.Frequency);
                        }
                    }

                    break;
                case FrequencySource.NarrowBand:
                    if (profile.Narrowband?.Points != null)
                    {
                        foreach (var point in profile.Narrowband.Points)
                        {
                            validatedFrequencies.Add(point.Frequency);
                        }
                    }

                    break;
                case FrequencySource.BroadBand:
                    break;
                case FrequencySource.Oscillator:
                    if (profile.Oscillator?.Points != null)
                    {
                        foreach (var point in profile.Oscillator.Points)
                        {
                            validatedFrequencies.Add(point.Frequency);
                        }
                    }

                    break;
                default:
                    Debug.LogError($"Unknown {nameof(FrequencySource)}: {frequencySource}");
                    break;
            }

            return validatedFrequencies;
        }

        /// <summary>
        /// Finds the points for a source and frequency by exact match on a frequency that
        /// GetFrequencies supplied. Broadband ignores the frequency. Returns null when any step of
        /// the chain is missing.
        /// </summary>
        private List<ValidationFrequencyCollection.ValidationLevelCollection.ValidationPoint> GetValidationPoints(FrequencySource frequencySource, double selectedFrequency)
        {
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
            List<ValidationFrequencyCollection.ValidationLevelCollection.ValidationPoint> validationPoints = GetValidationPoints(frequencySource, selectedFrequency);
            var result = new List<(string, string, string)>();
            if (validationPoints != null)
            {
                foreach (var point in validationPoints)
                {
                    var levelStr = $"{point.AttemptedLevelSPL} dB";
                    // A non-finite measured level shows as "n/a".
                    var leftLevelStr = double.IsFinite(point.LeftLevelSPL) ? $"{point.LeftLevelSPL:F1} dB" : "n/a";
                    var rightLevelStr = double.IsFinite(point.RightLevelSPL) ? $"{point.RightLevelSPL:F1} dB" : "n/a";
                    // The measured level minus the attempted one. An attempt at 60 that measured
                    // 61.34 on the left shows as "61.3 dB [1.3]". A non-finite measurement makes
                    // the difference non-finite, so no bracket is added.
                    double leftDiff = point.LeftLevelSPL - point.AttemptedLevelSPL;
                    double rightDiff = point.RightLevelSPL - point.AttemptedLevelSPL;
                    if (double.IsFinite(leftDiff))
                    {
                        leftLevelStr += $" [{leftDiff:F1}]";
                    }

                    if (double.IsFinite(rightDiff))
                    {
                        rightLevelStr += $" [{rightDiff:F1}]";
                    }

                    result.Add((levelStr, leftLevelStr, rightLevelStr));
                }
            }

            return result;
        }

        /// <inheritdoc/>
        public double GetLargestError(FrequencySource frequencySource, double selectedFrequency)
        {
            List<ValidationFrequencyCollection.ValidationLevelCollection.ValidationPoint> validationPoints = GetValidationPoints(frequencySource, selectedFrequency);
            // No points gives zero error. So does an empty list.
            if (validationPoints == null)
            {
                return 0.0;
            }

            var maxDifference = 0.0;
            foreach (var point in validationPoints)
            {
                double leftDiff = point.LeftLevelSPL - point.AttemptedLevelSPL;
                double rightDiff = point.RightLevelSPL - point.AttemptedLevelSPL;
                if (double.IsFinite(leftDiff))
                {
                    // Uses the absolute deviation, so misses in either direction count the same.
                    // At 60 dB, a left reading of 61.3 and a right reading of 58.5 give 1.5.
                    // Non-finite channels are skipped.
                    maxDifference = System.Math.Max(System.Math.Abs(leftDiff), maxDifference);
                }

                if (double.IsFinite(rightDiff))
                {
                    maxDifference = System.Math.Max(System.Math.Abs(rightDiff), maxDifference);
                }
            }

            return maxDifference;
        }
    }
}

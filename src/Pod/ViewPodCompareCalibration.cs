/*
 * Compares two calibration profiles for the calibration view. It lists the frequencies that both
 * profiles measured for a stimulus source, and for a chosen frequency it pairs up their
 * calibration points by level. GetLevels turns each matching pair into display strings of the
 * per-ear attenuation difference, profile1 minus profile2. GetLargestError reduces the same pairs
 * to the largest absolute difference. Both use GetCalibrationPoints to find a profile's points,
 * and anything missing in either profile drops out of the comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Audio.Audiometry;
using UnityEngine;

namespace Pod
{
	public class ViewPodCompareCalibration : IViewPodCalibration
	{
		private CalibrationProfile profile1;
		private CalibrationProfile profile2;

		public ViewPodCompareCalibration (CalibrationProfile calibrationProfile1,
			CalibrationProfile calibrationProfile2)
		{
			profile1 = calibrationProfile1;
			profile2 = calibrationProfile2;
		}

		/// <summary>
		/// Shows each profile's calibration date and time, profile1 first, joined by "vs".
		/// </summary>
		public string GetCalibrationDate ()
		{
			string p1 = $"{profile1.CalibrationDate.ToShortDateString()} {profile1.CalibrationDate.ToShortTimeString()}";
			string p2 = $"{profile2.CalibrationDate.ToShortDateString()} {profile2.CalibrationDate.ToShortTimeString()}";
			return $"{p1} vs {p2}";
		}

		/// <summary>
		/// Gathers the frequencies of the chosen source in each profile separately and returns only
		/// those present in both. A missing collection in either profile gives an empty result.
		/// </summary>
		public SortedSet<double> GetFrequencies (FrequencySource frequencySource)
		{
			SortedSet<double> frequencies1 = new SortedSet<double>();
			SortedSet<double> frequencies2 = new SortedSet<double>();

			switch (frequencySource)
			{
			case FrequencySource.PureTone:
				if (profile1.PureTone?.Points != null)
				{
					foreach (FrequencyCollection.FrequencyPoint point in profile1.PureTone.Points)
					{
						frequencies1.Add(point.Frequency);
					}
				}

				if (profile2.PureTone?.Points != null)
				{
					foreach (FrequencyCollection.FrequencyPoint point in profile2.PureTone.Points)
					{
						frequencies2.Add(point.Frequency);
					}
				}

				break;

			case FrequencySource.NarrowBand:
				if (profile1.Narrowband?.Points != null)
				{
					foreach (FrequencyCollection.FrequencyPoint point in profile1.Narrowband.Points)
					{
						frequencies1.Add(point.Frequency);
					}
				}

				if (profile2.Narrowband?.Points != null)
				{
					foreach (FrequencyCollection.FrequencyPoint point in profile2.Narrowband.Points)
					{
						frequencies2.Add(point.Frequency);
					}
				}

				break;

			case FrequencySource.Oscillator:
				if (profile1.Oscillator?.Points != null)
				{
					foreach (FrequencyCollection.FrequencyPoint point in profile1.Oscillator.Points)
					{
						frequencies1.Add(point.Frequency);
					}
				}

				if (profile2.Oscillator?.Points != null)
				{
					foreach (FrequencyCollection.FrequencyPoint point in profile2.Oscillator.Points)
					{
						frequencies2.Add(point.Frequency);
					}
				}

				break;
				
			// Broadband points have no frequency, so no frequency list is offered;
			// GetCalibrationPoints ignores the selected frequency for broadband.
			case FrequencySource.BroadBand:
				return new ();

			// An unknown source leaves both sets empty, so the intersection below is empty too.
			default:
				Debug.LogError($"Unknown FrequencySource: {frequencySource}");
				break;
			}
			
			// Example: {250, 500, 1000} and {500, 1000, 2000} give {500, 1000}.
			return new SortedSet<double>(frequencies1.Intersect(frequencies2));
		}

		/// <summary>
		/// Returns a profile's calibration points for the source and frequency. It returns null
		/// when the collection is missing, when no point has exactly the selected frequency, or
		/// when that point has no levels.
		/// </summary>
		private List<LevelCollection.CalibrationPoint> GetCalibrationPoints (CalibrationProfile profile,
			FrequencySource frequencySource, double selectedFrequency)
		{
			switch (frequencySource)
			{
			case FrequencySource.PureTone:
				var pureTone = profile.PureTone;
				if (pureTone == null)
				{
					return null;
				}
				
				// Frequencies are compared as doubles with exact equality, so the selected value
				// must match one taken from GetFrequencies.
				var pureToneLevels =
					pureTone.Points.FirstOrDefault(point => point.Frequency == selectedFrequency)
						?.Levels;
				return pureToneLevels?.Points;

			case FrequencySource.NarrowBand:
				var narrowband = profile.Narrowband;
				if (narrowband == null)
				{
					return null;
				}
					
				var narrowBandLevels = narrowband.Points
						.FirstOrDefault(point => point.Frequency == selectedFrequency)
						?.Levels;
				return narrowBandLevels?.Points;

			case FrequencySource.BroadBand:
				return profile.Broadband?.Points;

			case FrequencySource.Oscillator:
				var oscillator = profile.Oscillator;
				if (oscillator == null)
				{
					return null;
				}
					
				var oscillatorLevels = oscillator.Points
						.FirstOrDefault(point => point.Frequency == selectedFrequency)
						?.Levels;
				return oscillatorLevels?.Points;

			default:
				Debug.LogError($"Unknown FrequencySource: {frequencySource}");
				break;
			}

			return null;
		}

		/// <summary>
		/// Builds one row for each level that both profiles contain, in profile1's order. Levels
		/// present in only one profile are skipped, and a missing list in either profile gives an
		/// empty list.
		/// </summary>
		public List<(string, string, string)> GetLevels (FrequencySource frequencySource, double selectedFrequency)
		{
			var levels1 = GetCalibrationPoints(profile1, frequencySource, selectedFrequency);
			var levels2 = GetCalibrationPoints(profile2, frequencySource, selectedFrequency);

			List<(string, string, string)> tuples = new ();
			if (levels1 != null && levels2 != null)
			{
				foreach (var level1 in levels1)
				{
					// Levels are matched by exact LevelSPL, and the first match in profile2 is
					// used.
					var level2 = levels2.FirstOrDefault(level => level.LevelSPL == level1.LevelSPL);
					if (level2 != null)
					{
						string db = $"{level1.LevelSPL} dB";
						double l1 = level1.LeftAttenuation, l2 = level2.LeftAttenuation;
						double r1 = level1.RightAttenuation, r2 = level2.RightAttenuation;
						// Example: left attenuations of 42.5 and 40.0 give "2.5 dB"; 40.0 and 42.5
						// give "-2.5 dB".
						double LDiff = l1 - l2, RDiff = r1 - r2;
						// A non-finite difference, from an infinite or NaN attenuation in either
						// profile, is shown as "n/a" rather than as a number.
						string leftAtt = double.IsFinite(LDiff) ? $"{LDiff:F1} dB" : "n/a";
						string rightAtt = double.IsFinite(RDiff) ? $"{RDiff:F1} dB" : "n/a";

						tuples.Add((db, leftAtt, rightAtt));
					}
				}
			}

			return tuples;
		}

		/// <summary>
		/// Returns the largest absolute per-ear difference over all shared levels, or 0 when either
		/// list is missing or no levels match. Example: differences of 1.2 and -3.4 on the left and
		/// 0.5 on the right give 3.4.
		/// </summary>
		public double GetLargestError (FrequencySource frequencySource, double selectedFrequency)
		{
			var levels1 = GetCalibrationPoints(profile1, frequencySource, selectedFrequency);
			var levels2 = GetCalibrationPoints(profile2, frequencySource, selectedFrequency);

			if (levels1 == null || levels2 == null)
			{
				return 0;
			}

			double largestError = 0; 
			foreach (var level1 in levels1)
			{
				var level2 = levels2.FirstOrDefault(level => level.LevelSPL == level1.LevelSPL);
				if (level2 != null)
				{
					double l1 = level1.LeftAttenuation, l2 = level2.LeftAttenuation;
					double r1 = level1.RightAttenuation, r2 = level2.RightAttenuation;
					double lDiff = l1 - l2, rDiff = r1 - r2;
					// Non-finite differences are skipped so they cannot dominate the maximum; if
					// all of them are skipped, the result stays 0.
					if (double.IsFinite(lDiff))
					{
						largestError = Math.Max(Math.Abs(lDiff), largestError);
					}
					if (double.IsFinite(rDiff))
					{
						largestError = Math.Max(Math.Abs(rDiff), largestError);
					}
				}
			}

			return largestError;
		}
	}
}

/*
 * Stands in for a calibration view when no profile exists. It reports "No Calibration", no
 * frequencies or levels, and a largest error of zero.
 */
using System.Collections.Generic;

namespace Pod
{
	public class ViewNoPodCalibration : IViewPodCalibration
	{
		public string GetCalibrationDate ()
		{
			return "No Calibration";
		}

		public SortedSet<double> GetFrequencies (FrequencySource frequencySource)
		{
			return new ();
		}

		public List<(string, string, string)> GetLevels (FrequencySource frequencySource, double selectedFrequency)
		{
			return new ();
		}

		public double GetLargestError (FrequencySource frequencySource, double selectedFrequency)
		{
			return 0.0;
		}
	}
}

using System.Collections.Generic;

namespace Pod
{
	/// <summary>
	/// What the calibration view panel shows of a calibration, a comparison or a validation: its
	/// date, the frequencies of a signal, one row (level, left, right) a level, and the largest
	/// error in dB.
	/// </summary>
	public interface IViewPodCalibration
	{
		string GetCalibrationDate ();
		SortedSet<double> GetFrequencies (FrequencySource frequencySource);
		List<(string, string, string)> GetLevels (FrequencySource frequencySource, double selectedFrequency);
		double GetLargestError (FrequencySource frequencySource, double selectedFrequency);
	}
}

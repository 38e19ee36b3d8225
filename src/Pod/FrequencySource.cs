namespace Pod
{
	/// <summary>
	/// The kinds of calibrated signal, in the order the calibration view lists them.
	/// </summary>
	public enum FrequencySource
	{
		PureTone = 0,
		NarrowBand,
		BroadBand,
		Oscillator
	}
}

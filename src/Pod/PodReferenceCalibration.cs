/*
 * Holds fixed reference calibration tables for the pod. For the oscillator, pure tone and
 * narrowband sources, a table maps an integer frequency to an attenuator setting; broadband has a
 * single setting with no frequency. All tables are filled once by the static constructor and only
 * read afterwards through the four lookup methods. Every entry uses a reference level of 70.
 */
using System.Collections.Generic;

namespace Pod
{
	internal static class PodReferenceCalibration
	{
		/// <summary>
		/// Pairs a reference level with the attenuation that goes with it; it is immutable once
		/// built.
		/// </summary>
		public readonly struct AttenuatorSetting
		{
			public readonly double refLevelSPL;
			public readonly double attenuation;

			public AttenuatorSetting (double refLevelSPL, double attenuation)
			{
				this.refLevelSPL = refLevelSPL;
				this.attenuation = attenuation;
			}
		}	
		
		/// <summary>
		/// Keyed by integer frequency, so a lookup must match a key exactly.
		/// </summary>
		private static readonly IReadOnlyDictionary<int, AttenuatorSetting> oscillatorDict;
		private static readonly IReadOnlyDictionary<int, AttenuatorSetting> pureToneDict;
		private static readonly IReadOnlyDictionary<int, AttenuatorSetting> narrowbandDict;
		private static readonly AttenuatorSetting broadbandValue;

		/// <summary>
		/// Exposed as a constant for callers; it is not used within this class.
		/// </summary>
		public const double BaselineRMS = 0.707106781186547618500932286;

		#region Methods

		/// <summary>
		/// Throws KeyNotFoundException for a frequency that is not in the table, for example 5000,
		/// since there is no interpolation between entries. The same holds for the pure tone and
		/// narrowband lookups.
		/// </summary>
		public static AttenuatorSetting GetOscillatorAttenuatorSettingForRefLevel (int frequency)
		{
			return oscillatorDict[frequency];
		}

		public static AttenuatorSetting GetPureToneAttenuatorSettingForRefLevel (int frequency)
		{
			return pureToneDict[frequency];
		}

		public static AttenuatorSetting GetNarrowbandAttenuatorSettingForRefLevel (int frequency)
		{
			return narrowbandDict[frequency];
		}

		/// <summary>
		/// Broadband has a single setting, so no frequency is taken.
		/// </summary>
		public static AttenuatorSetting GetBroadbandAttenuatorSettingForRefLevel ()
		{
			return broadbandValue;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Runs once, before the class is first used. The three tables share the same 15
		/// frequencies, from 250 to 16000, and differ only in attenuation.
		/// </summary>
		static PodReferenceCalibration ()
		{
			oscillatorDict = new Dictionary <int, AttenuatorSetting>
			{
				{250, new AttenuatorSetting(70,61.4)},
				{500, new AttenuatorSetting(70,61.7)},
				{1000, new AttenuatorSetting(70,56.0)},
				{1500, new AttenuatorSetting(70,47.4)},
				{2000, new AttenuatorSetting(70,50.5)},
				{3000, new AttenuatorSetting(70,48.3)},
				{4000, new AttenuatorSetting(70,50.6)},
				{6000, new AttenuatorSetting(70,48.9)},
				{8000, new AttenuatorSetting(70,49.6)},
				{9000, new AttenuatorSetting(70,34.9)},
				{10000, new AttenuatorSetting(70,44.7)},
				{11200, new AttenuatorSetting(70,31.0)},
				{12500, new AttenuatorSetting(70,45.6)},
				{14000, new AttenuatorSetting(70,45.4)},
				{16000, new AttenuatorSetting(70,43.6)}
			};
			
			pureToneDict = new Dictionary <int, AttenuatorSetting>
			{
				{250, new AttenuatorSetting(70,67.6)},
				{500, new AttenuatorSetting(70,67.5)},
				{1000, new AttenuatorSetting(70,62.0)},
				{1500, new AttenuatorSetting(70,56.4)},
				{2000, new AttenuatorSetting(70,57.1)},
				{3000, new AttenuatorSetting(70,56.5)},
				{4000, new AttenuatorSetting(70,57.4)},
				{6000, new AttenuatorSetting(70,57.8)},
				{8000, new AttenuatorSetting(70,54.7)},
				{9000, new AttenuatorSetting(70,49.3)},
				{10000, new AttenuatorSetting(70,50.2)},
				{11200, new AttenuatorSetting(70,46.5)},
				{12500, new AttenuatorSetting(70,51.0)},
				{14000, new AttenuatorSetting(70,45.0)},
				{16000, new AttenuatorSetting(70,45.0)}
			};
			
			narrowbandDict = new Dictionary <int, AttenuatorSetting>
			{
				{250, new AttenuatorSetting(70,57.3)},
				{500, new AttenuatorSetting(70,56.8)},
				{1000, new AttenuatorSetting(70,51.0)},
				{1500, new AttenuatorSetting(70,44.4)},
				{2000, new AttenuatorSetting(70,46.0)},
				{3000, new AttenuatorSetting(70,44.1)},
				{4000, new AttenuatorSetting(70,45.2)},
				{6000, new AttenuatorSetting(70,45.3)},
				{8000, new AttenuatorSetting(70,44.0)},
				{9000, new AttenuatorSetting(70,37.4)},
				{10000, new AttenuatorSetting(70,38.1)},
				{11200, new AttenuatorSetting(70,35.5)},
				{12500, new AttenuatorSetting(70,38.2)},
				{14000, new AttenuatorSetting(70,33.7)},
				{16000, new AttenuatorSetting(70,32.4)}
			};
			
			broadbandValue = new AttenuatorSetting(70,33.46);
		}

		#endregion
	}
}

using UnityEngine;
using TaskPattern;

namespace DalbeVia
{
	public class DalbeViaStimulusViewConfig : ITaskViewConfig
	{
		/// <summary>
		/// The item keeping track of the data for the display, containing the stimulus arrows
		/// </summary>
		public DalbeViaItemConfig itemConfig;

		/// <summary>
		/// Holds the timing settings for the task
		/// </summary>
		public DalbeViaTimingConfig timingConfig;
	}
}

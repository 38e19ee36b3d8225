using TaskPattern;
using UnityEngine;

namespace DmccSternberg
{
	public class DmccSternbergItemConfiguratorConfig : ITaskItemConfiguratorConfig
	{
		public DmccSternbergDataset							dataset;
		public DmccSternbergStimulusSet						stimulusSet;
	}
}

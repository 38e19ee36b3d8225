/*
 * Input to DmccSternbergItemConfigurator: SetTrial indexes into dataset; stimulusSet is not read
 * there.
 */
using TaskPattern;
using UnityEngine;
using NewDmccSternberg;

namespace DmccSternberg
{
	public class DmccSternbergItemConfiguratorConfig : ITaskItemConfiguratorConfig
	{
		public DmccSternbergDataset							dataset;
		public DmccSternbergStimulusSet						stimulusSet;
	}
}

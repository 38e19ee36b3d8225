using TaskPattern;

namespace DalbeVia
{
	/// <summary>
	/// Gives the item configurator its trial source and its arrow sprites.
	/// </summary>
	public class DalbeViaItemConfiguratorConfig : ITaskItemConfiguratorConfig
	{
		public DalbeViaDataset dataset;
		public DalbeViaStimulusSet stimulusSet;
	}
}

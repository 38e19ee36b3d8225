using JALVOTIA.Core;

namespace DmccSternberg
{
	/// <summary>
	/// Settings of one old Sternberg stage: the twin's (phases, trial file, timing, button opacity,
	/// logging meta), with the old folder's data source and dataset, and the scene's keyboard input,
	/// which the old response view listens to.
	/// </summary>
	public class DmccSternbergTaskConfig : NewDmccSternberg.DmccSternbergTaskConfig
	{
		public new DmccSternbergDataSource dataSource;
		public new DmccSternbergDataset dataset;
		public new NewGeneralTaskResponseKeyboardInputConfig KeyboardConfig { get; set; }
	}
}

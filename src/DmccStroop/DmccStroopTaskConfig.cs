namespace DmccStroop
{
	/// <summary>
	/// Settings of one old Stroop stage: the twin's settings, which its task, views and loggers
	/// read, with the old folder's data source and the trial file as a plain path, as the old
	/// provider and builders hand them on.
	/// </summary>
	public class DmccStroopTaskConfig : NewDmccStroop.DmccStroopTaskConfig
	{
		public new DmccStroopDataSource dataSource;
		/// <summary>
		/// Path of a trial file to read instead of the dataset asset; empty for none.
		/// </summary>
		public new string trialJsonFile;
	}
}

namespace SimpleStimulusResponse.Task.DataSource.Parsing
{
    /// <summary>
    /// The task data's header: its study, the versions it holds and the one in use.
    /// </summary>
    public class SimpleStimulusResponseHeaderInfo
    {
        public string study;
        public string availableVersions;
        public string usingVersionName;
    }
}

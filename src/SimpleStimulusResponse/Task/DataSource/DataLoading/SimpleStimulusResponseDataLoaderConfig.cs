namespace SimpleStimulusResponse.Task.DataSource.DataLoading
{
    /// <summary>
    /// Which version of the task data to load, whether with its practice set, and the volume of its
    /// sounds.
    /// </summary>
    public class SimpleStimulusResponseDataLoaderConfig
    {
        public int versionToUse;
        public bool usePractice;
        public double downloadVolume;
    }
}

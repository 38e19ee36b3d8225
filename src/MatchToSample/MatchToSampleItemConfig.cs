namespace MatchToSample
{
    /// <summary>
    /// What the views and the trial sequence read of the current trial: its dataset item and the
    /// phase's timing.
    /// </summary>
    public class MatchToSampleItemConfig
    {
        public MatchToSampleDatasetItem trialConfig;
        public MatchToSampleTimingConfig timingConfig;
    }
}

namespace Chegss
{
    /// <summary>
    /// What the views and the trial sequence read of the current trial: its dataset item and the
    /// phase's timing.
    /// </summary>
    public class ChegssItemConfig
    {
        public ChegssDatasetItem trialConfig;
        public ChegssTimingConfig timingConfig;
    }
}

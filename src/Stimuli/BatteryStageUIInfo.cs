namespace Stimuli
{
    /// <summary>
    /// A stage as the battery editor lists it.
    /// </summary>
    public class BatteryStageUIInfo
    {
        public BatteryStageInfo StageInfo { get; set; }
    }
}

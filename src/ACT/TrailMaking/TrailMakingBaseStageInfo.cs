using Stimuli;

namespace ACT.TrailMaking
{
    /// <summary>
    /// Base of the trail making stages; the stages and their engine are not in the build.
    /// </summary>
    public abstract class TrailMakingBaseStageInfo : GeneralBatteryStageInfo
    {
    }
}

using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Settings that a configuration stage applies to the rest of its battery; stages read the
    /// active one with BatteryManager.GetConfiguration.
    /// </summary>
    public interface IBatteryStageConfiguration : IPropertyGroup
    {
        string BatteryStageName { get; }
    }
}

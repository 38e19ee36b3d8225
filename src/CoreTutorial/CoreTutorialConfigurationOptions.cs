using BGC.Parameters;
using Stimuli;

namespace CoreTutorial
{
    /// <summary>
    /// The global tutorial configuration a Core Tutorial stage applies to the rest of its battery.
    /// The tutorials that would read it are not in this fragment, so it carries no settings.
    /// </summary>
    public class CoreTutorialConfigurationOptions : CommonPropertyGroup, IBatteryStageConfiguration
    {
        public string BatteryStageName => "Core Tutorial";
    }
}

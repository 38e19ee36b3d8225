using BGC.Parameters;
using Stimuli;

namespace CoreTutorial
{
    /// <summary>
    /// A Core Tutorial stage's default configuration: it sets nothing, so the stage applies none.
    /// </summary>
    public class CoreTutorialEmptyConfigurationOptions : CommonPropertyGroup, IBatteryStageConfiguration
    {
        public string BatteryStageName => "Core Tutorial";
    }
}

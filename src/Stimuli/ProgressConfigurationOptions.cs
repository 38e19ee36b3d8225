using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Names the script variable that progress stages add to.
    /// </summary>
    [PropertyChoiceTitle("Progress Options", "ProgressOptions")]
    [StringFieldDisplay("CurProgressKey", "Current Progress Variable", "")]
    public class ProgressConfigurationOptions : CommonPropertyGroup, IBatteryStageConfiguration
    {
        public string BatteryStageName => "Progress";

        [DisplayInputField("CurProgressKey")]
        public string CurProgressKey { get; set; }
    }
}

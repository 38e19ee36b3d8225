using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The frame rate the rest of the battery asks for; 0 asks for none.
    /// </summary>
    [PropertyChoiceTitle("Frame Rate Options", "FrameRateOptions")]
    [IntFieldDisplay("TargetFrameRate", "Target Frame Rate", 0, 0)]
    public class FrameRateConfigurationOptions : CommonPropertyGroup, IBatteryStageConfiguration
    {
        public string BatteryStageName => "Frame Rate";

        [DisplayInputField("TargetFrameRate")]
        public int TargetFrameRate { get; set; }
    }
}

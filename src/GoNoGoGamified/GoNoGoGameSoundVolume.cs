/*
 * Holds four sound volumes as doubles. Each DisplayInputField key matches a DoubleFieldDisplay
 * attribute on the class, giving its label, a 1.0 default and a 0.0 to 1.0 range.
 */
using BGC.Parameters;

namespace GoNoGoGamified
{
    /// <summary>
    /// Volume scales (0 to 1) of the game's music, feedback, shape and crash sounds.
    /// </summary>
    [PropertyChoiceTitle("Sound Volume", "GoNoGoGameSoundVolume")]
    [DoubleFieldDisplay("MusicVolume", "Music Volume", 1.0, 0.0, 1.0, "")]
    [DoubleFieldDisplay("FeedbackVolume", "Feedback Volume", 1.0, 0.0, 1.0, "")]
    [DoubleFieldDisplay("ShapeVolume", "Shape Volume", 1.0, 0.0, 1.0, "")]
    [DoubleFieldDisplay("CrashVolume", "Crash Volume", 1.0, 0.0, 1.0, "")]
    public class GoNoGoGameSoundVolume : CommonPropertyGroup
    {
        /// <summary>
        /// The property itself starts at 0; 1.0 is only the default the attribute declares.
        /// </summary>
        [DisplayInputField("MusicVolume")] public double MusicVolume { get; set; }
        [DisplayInputField("FeedbackVolume")] public double FeedbackVolume { get; set; }
        [DisplayInputField("ShapeVolume")] public double ShapeVolume { get; set; }
        [DisplayInputField("CrashVolume")] public double CrashVolume { get; set; }
    }
}

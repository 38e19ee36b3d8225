/*
 * Declares the game's settings for the parameter UI. Each DisplayInputField key matches a
 * class-level display attribute that gives its label, default and bounds: Speed is 10 and
 * BaselineIntensity is 1, both allowed from 0 up. RenderingQuality is the string "High", and
 * EnvironmentQuality is 0, which is GameQuality.Default. SoundVolume is a nested group appended as
 * its own section.
 */
using BGC.Parameters;

namespace GoNoGoGamified
{
    /// <summary>
    /// The GoNoGo game's settings: its scene, the scroll speed, the music's baseline intensity,
    /// the sound volumes and the rendering and environment quality.
    /// </summary>
    [PropertyChoiceTitle("GoNoGo Gamified Properties", "GoNoGoGamifiedPropertyGroup")]
    [DoubleFieldDisplay("Speed", "Speed", 10, 0, double.MaxValue, "")]
    [IntFieldDisplay("BaselineIntensity", "Baseline Music Intensity", 1, 0, int.MaxValue, "")]
    [StringFieldDisplay("RenderingQuality", "Rendering Quality", "High")]
    [EnumDropdownDisplay("EnvironmentQuality", "Environment Quality", 0, "EnvironmentQualityChoices")]
    public class GoNoGoGamifiedPropertyGroup : CommonGamifiedPropertyGroup
    {
        /// <summary>
        /// Default is 0 and Low is 1. EnvironmentQualityChoices lists the same integers with their
        /// dropdown labels, so a new member also needs an entry there.
        /// </summary>
        public enum GameQuality
        {
            Default,
            Low
        }

        public override string GameSceneName => "GoNoGoGamifiedGameScene";

        [DisplayInputField("Speed")] public double Speed { get; set; }
        [DisplayInputField("BaselineIntensity")] public int BaselineIntensity { get; set; }
        [DisplayInputField("RenderingQuality")] public string RenderingQuality { get; set; }
        [DisplayInputField("EnvironmentQuality")] public GameQuality EnvironmentQuality { get; set; }

        [PropertyGroupTitle("Sound Volume", "")]
        [AppendSelection(typeof(GoNoGoGameSoundVolume))]
        public GoNoGoGameSoundVolume SoundVolume { get; set; }

        public static System.Collections.Generic.List<ValueNamePair> EnvironmentQualityChoices()
        {
            return new System.Collections.Generic.List<ValueNamePair>
            {
                new ValueNamePair((int)GameQuality.Default, "Default"),
                new ValueNamePair((int)GameQuality.Low, "Low")
            };
        }
    }
}

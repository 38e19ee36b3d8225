using BGC.Parameters;

namespace Stimuli.Transforms
{
    /// <summary>
    /// The same level on every trial.
    /// </summary>
    [PropertyChoiceTitle("Fixed Level", "FixedStimulusLevel")]
    [DoubleFieldDisplay("Value", "Level", -20, -100, 0, "dB")]
    public class FixedStimulusLevel : SimpleValueStore<double>, IStimulusLevel
    {
        public double GetLevel() => Value;
    }
}

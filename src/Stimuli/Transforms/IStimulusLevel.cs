using BGC.Parameters;

namespace Stimuli.Transforms
{
    /// <summary>
    /// The level, in dB, a stimulus is played at.
    /// </summary>
    public interface IStimulusLevel : IPropertyGroup
    {
        double GetLevel();
    }
}

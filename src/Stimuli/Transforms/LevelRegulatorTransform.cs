using System.Linq;
using BGC.Audio;
using BGC.Parameters;

namespace Stimuli.Transforms
{
    /// <summary>
    /// Transform that regulates an assessment's stimulus level; the battery runner appends one to
    /// assessments that have none. It keeps its title and the collection it belongs to. Applied to
    /// a stream, it scales the stream so its loudest channel plays at StimulusLevel (dB); a silent
    /// stream, or none set, is left as it is.
    /// </summary>
    public class LevelRegulatorTransform : TransformBase
    {
        public IStimulusLevel StimulusLevel { get; set; }

        public override IBGCStream ApplyTransform(IBGCStream stream)
        {
            double peak = stream.GetVolume().DefaultIfEmpty(-100).Max();
            if (StimulusLevel == null || peak <= -100 || stream is not SampleStream samples)
            {
                return stream;
            }
            return samples.WithGain((float)System.Math.Pow(10, (StimulusLevel.GetLevel() - peak) / 20));
        }

        public string ItemTitle { get; set; }

        public IPropertyGroup Parent { get; private set; }

        public void SetParent(IPropertyGroup parent) => Parent = parent;
    }
}

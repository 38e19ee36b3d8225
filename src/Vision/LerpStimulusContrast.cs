using BGC.MonoUtility.Interpolation;
using UnityEngine;

namespace Vision
{
    /// <summary>
    /// Fades a stimulus's contrast from its value at the start to the given one.
    /// </summary>
    public class LerpStimulusContrast : ILerpAction<VisualStimulus>
    {
        private readonly float contrast;
        private VisualStimulus stimulus;
        private float start;

        public LerpStimulusContrast(float contrast)
        {
            this.contrast = contrast;
        }

        public void Initialize(VisualStimulus target)
        {
            stimulus = target;
            start = target.Contrast;
        }

        public void CallAction(float t)
        {
            stimulus.Contrast = Mathf.Lerp(start, contrast, t);
        }
    }
}

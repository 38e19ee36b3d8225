using BGC.MonoUtility.Interpolation;
using UnityEngine;

namespace Vision
{
    /// <summary>
    /// A patch of a gabor screen and the settings it is drawn with; its LerpHandler animates them
    /// once StartAnimation is set.
    /// </summary>
    public abstract class VisualStimulus : MonoBehaviour
    {
        private LerpChannel<VisualStimulus> lerpHandler;

        public int Id { get; set; }
        public float Contrast { get; set; }
        public float Orientation { get; set; }
        public float Offset { get; set; }
        public float SpatialFrequency { get; set; }

        public RectTransform RectTransform => (RectTransform)transform;

        public LerpChannel<VisualStimulus> LerpHandler => lerpHandler ??= new LerpChannel<VisualStimulus>(this, this, false);
    }
}

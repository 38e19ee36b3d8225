using UnityEngine;

namespace DorbeDex.Popz.Span.New
{
    /// <summary>
    /// Holds a group of related span objects, ie, characters of the same world, in a ScriptableObject
    /// </summary>
    [CreateAssetMenu(fileName = "New SpanStimulusSet", menuName = "Span Assets/Span Stimulus Set")]
    public class SpanStimulusSet : ScriptableObject
    {
        /// <summary>
        /// MAX marks the count of real entries and is not a set of its own.
        /// </summary>
        public enum SpanStimulusSetClassification
        {
            world1Organic,
            world1Ice,
            world1Rocky,
            world2Organic,
            world2Ice,
            world2Rocky,
            MAX
        }
        [SerializeField] private NewSpanObject[] _spanObjectSet;
        [SerializeField] private SpanStimulusSetClassification _stimSetClassification;

        public NewSpanObject[] SpanObjectSet => _spanObjectSet;
        public SpanStimulusSetClassification StimulusSetClassification => _stimSetClassification;
    }
}

using UnityEngine;

namespace DorbeDex.Popz.Span.New
{
    /// <summary>
    /// The complex span's swipe distractor, as the projector reads it. The swipe itself is not in
    /// this fragment, so it is never active.
    /// </summary>
    public class ComplexSpanBugSwipe : MonoBehaviour
    {
        public bool IsActive { get; private set; }

        /// <summary>
        /// How far the swipe has gone, 0 to 1.
        /// </summary>
        public float MagnitudeOfSwipePercentage { get; private set; }
    }
}

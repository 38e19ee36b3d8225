using UnityEngine;

namespace DorbeDex.Popz.Span.New
{
    /// <summary>
    /// The Span game's trial flow; it is not in this fragment, only its kinds of complex movement
    /// are named.
    /// </summary>
    public class SpanManager : MonoBehaviour
    {
        public enum ComplexMovementDirection
        {
        }
    }
}

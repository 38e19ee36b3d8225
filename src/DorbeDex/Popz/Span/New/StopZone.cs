using UnityEngine;

namespace DorbeDex.Popz.Span.New
{
    /// <summary>
    /// The zone a projector's stimulus stops in; its behaviour is not in this fragment.
    /// </summary>
    public class StopZone : MonoBehaviour
    {
    }
}

using UnityEngine;

namespace DorbeDex.Popz
{
    /// <summary>
    /// A camera path of a Popz scene; the path itself is not in this fragment.
    /// </summary>
    public class Spline2D : MonoBehaviour
    {
    }
}

using UnityEngine;

namespace CoreTP
{
    /// <summary>
    /// Elements that name the scene object whose Button raises a view's default tap; null for none.
    /// </summary>
    public interface ICoreDefaultTapElementSource
    {
        MonoBehaviour DefaultTapElement { get; }
    }
}

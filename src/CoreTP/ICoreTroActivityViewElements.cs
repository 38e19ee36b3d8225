using UnityEngine;

namespace CoreTP
{
    /// <summary>
    /// Scene elements of an intro or outro activity: the root container the view shows.
    /// </summary>
    public interface ICoreTroActivityViewElements
    {
        Transform Container { get; }
    }
}

using UnityEngine;

namespace EFMat
{
    /// <summary>
    /// A colour of a congruency stimulus set.
    /// </summary>
    public interface IEFMatCongruencyStimulusSetItemColor
    {
        Color color { get; }
    }
}

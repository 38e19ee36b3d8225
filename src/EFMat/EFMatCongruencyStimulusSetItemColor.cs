using UnityEngine;

namespace EFMat
{
    /// <summary>
    /// A colour of a congruency stimulus set.
    /// </summary>
    public class EFMatCongruencyStimulusSetItemColor : IEFMatCongruencyStimulusSetItemColor
    {
        public Color color { get; set; }
    }
}

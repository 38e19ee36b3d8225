using UnityEngine;

namespace EFMat
{
    /// <summary>
    /// A shape of a congruency stimulus set.
    /// </summary>
    public class EFMatCongruencyStimulusSetItemSprite
    {
        public Sprite sprite;
    }
}

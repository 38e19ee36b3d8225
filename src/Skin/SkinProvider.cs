using UnityEngine;

namespace Skin
{
    /// <summary>
    /// The scene object (named "SkinProvider") that gives a task scene its look.
    /// </summary>
    public class SkinProvider : MonoBehaviour
    {
        /// <summary>
        /// The skin last applied; Default until one is.
        /// </summary>
        public SkinType AppliedSkin { get; private set; }

        public void ApplySkin(SkinType skinType)
        {
            AppliedSkin = skinType;
        }
    }
}

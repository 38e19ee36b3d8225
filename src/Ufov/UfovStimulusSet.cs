using System.Collections.Generic;
using UnityEngine;

namespace Ufov
{
    /// <summary>
    /// The pictures of one UFOV look, chosen by key: one central stimulus per focus (in the foci's
    /// order, "long" then "short") and the peripheral target.
    /// </summary>
    [CreateAssetMenu(fileName = "UfovStimulusSet", menuName = "UFOV Stimulus Set")]
    public class UfovStimulusSet : ScriptableObject
    {
        public string key;
        public List<Sprite> focusSprites;
        public Sprite targetSprite;
    }
}

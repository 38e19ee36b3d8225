using System.Collections.Generic;
using UnityEngine;

namespace EFMatCorsi
{
    /// <summary>
    /// The pictures of one Corsi look (the block and its lit state), chosen by the stimulus type's
    /// name as key.
    /// </summary>
    [CreateAssetMenu(fileName = "EFMatCorsiStimulusSet", menuName = "Assessment Assets/EFMat/EFMat Corsi Stimulus Set")]
    public class EFMatCorsiStimulusSet : ScriptableObject
    {
        public string key;
        public List<Sprite> sprites;
    }
}

using System.Collections.Generic;
using UnityEngine;

namespace EFMat
{
    /// <summary>
    /// The shapes and colours of a congruency look, in two families: A (shapesA, colorsA) and B
    /// (shapesB, colorsB). GetShape and GetColor give item i of a family, null outside the list.
    /// </summary>
    [CreateAssetMenu(fileName = "EFMatCongruencyStimulusSet", menuName = "Assessment Assets/EFMat/EFMat Congruency Stimulus Set")]
    public class EFMatCongruencyStimulusSet : ScriptableObject
    {
        public string key;
        public List<Sprite> shapesA;
        public List<Sprite> shapesB;
        public List<Color> colorsA;
        public List<Color> colorsB;

        public object GetShape(bool isA, int index)
        {
            List<Sprite> shapes = isA ? shapesA : shapesB;
            return shapes != null && index >= 0 && index < shapes.Count ? new EFMatCongruencyStimulusSetItemSprite { sprite = shapes[index] } : null;
        }

        public object GetColor(bool isA, int index)
        {
            List<Color> colors = isA ? colorsA : colorsB;
            return colors != null && index >= 0 && index < colors.Count ? new EFMatCongruencyStimulusSetItemColor { color = colors[index] } : null;
        }
    }
}

/*
 * Holds scene references for a featured stat: its label view, the icon image, the two icon sprites
 * and the pop effect.
 */
using ActivityUx;
using UnityEngine;
using UnityEngine.UI;

namespace DorbeDex.Feedback
{
    public class FeaturedStatViewElements : ActivityPresentationElements
    {
        public StatItemStringView statItemView;
        public Image statItemViewImage;
        public Sprite cashEarnedSprite;
        public Sprite highestLevelSprite;
        public FeaturedStatCountPopEffect popEffect;
    }
}

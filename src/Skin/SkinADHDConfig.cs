using UnityEngine;

namespace Skin
{
    /// <summary>
    /// Placement for the ADHD skin's response button: the screen corner it is anchored to and its
    /// offsets from that corner, as fractions of the screen.
    /// </summary>
    public class SkinADHDConfig
    {
        public TextAnchor AnchorCorner;
        public double HorizontalOffset;
        public double VerticalOffset;
    }
}

using BGC.Parameters;
using UnityEngine;

namespace GoNoGo
{
    /// <summary>
    /// The simple reaction-time variant: tap each item as fast as possible. Its go button sits in
    /// a screen corner, offset from it, and a failed practice may be followed by up to
    /// MaxRemedialAttempts remedial rounds.
    /// </summary>
    [PropertyChoiceTitle("Simple RT", "SimpleRTTaskParameters")]
    [IntFieldDisplay("MaxRemedialAttempts", "Max Remedial Attempts", 1, 0, int.MaxValue, "")]
    [EnumDropdownDisplay("AnchorCorner", "Button Anchor Corner", (int)TextAnchor.LowerRight, "AnchorCornerChoices")]
    [DoubleFieldDisplay("HorizontalOffset", "Button Horizontal Offset", 0.1, 0.0, 1.0, "")]
    [DoubleFieldDisplay("VerticalOffset", "Button Vertical Offset", 0.1, 0.0, 1.0, "")]
    public class SimpleRTTaskParameters : CommonPropertyGroup, ITaskParameters
    {
        [DisplayInputField("MaxRemedialAttempts")]
        public int MaxRemedialAttempts { get; set; }

        [DisplayInputField("AnchorCorner")]
        public TextAnchor AnchorCorner { get; set; }

        [DisplayInputField("HorizontalOffset")]
        public double HorizontalOffset { get; set; }

        [DisplayInputField("VerticalOffset")]
        public double VerticalOffset { get; set; }

        public static System.Collections.Generic.List<ValueNamePair> AnchorCornerChoices()
        {
            return new System.Collections.Generic.List<ValueNamePair>
            {
                new ValueNamePair((int)TextAnchor.UpperLeft, "Upper Left"),
                new ValueNamePair((int)TextAnchor.UpperRight, "Upper Right"),
                new ValueNamePair((int)TextAnchor.LowerLeft, "Lower Left"),
                new ValueNamePair((int)TextAnchor.LowerRight, "Lower Right")
            };
        }
    }
}

/*
 * Holds the editor-set layout of candidate stimulus locations as the Default grid choice. For each
 * of the vertical and horizontal axes it stores a whole-number count of locations and a separation
 * between them. The separation is a double measured in degrees of visual angle.
 */
#nullable enable
using System;
using BGC.Parameters;

namespace Stimuli
{
    // Define the parameters in the 'grid' section.
    [PropertyChoiceTitle("Default", "")]
    [IntFieldDisplay("NumSpotsVertical", "Vertical Number of Locations", 0, 1, Int32.MaxValue, "")]
    [DoubleFieldDisplay("VerticalDegreeSeparation", "Vertical Location Separation (in Visual Angle)", 0.0f, 0.0f, Double.MaxValue, "degrees")]
    [IntFieldDisplay("NumSpotsHorizontal", "Horizontal Number of Locations", 0, 1, Int32.MaxValue, "")]
    [DoubleFieldDisplay("HorizontalDegreeSeparation", "Horizontal Location Separation (in Visual Angle)", 0.0f, 0.0f, Double.MaxValue, "degrees")]
    public class GridPropertiesDefault : CommonPropertyGroup, IGridPropertiesOption
    {
        [DisplayInputField("NumSpotsVertical")]
        public int NumSpotsVertical { get; set; }
        
        /// <summary>
        /// Both separations have a floor of 0 degrees and default to 0, and accept fractional
        /// angles.
        /// </summary>
        [DisplayInputField("VerticalDegreeSeparation")]
        public double VerticalDegreeSeparation { get; set; }
        
        [DisplayInputField("NumSpotsHorizontal")]
        public int NumSpotsHorizontal { get; set; }
        
        [DisplayInputField("HorizontalDegreeSeparation")]
        public double HorizontalDegreeSeparation { get; set; }
    }
}

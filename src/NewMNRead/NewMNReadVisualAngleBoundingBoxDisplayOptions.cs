using BGC.Parameters;

namespace NewMNRead
{
    /// <summary>
    /// Print size as the visual angle of the sentence's bounding box.
    /// </summary>
    [PropertyChoiceTitle("Visual Angle Bounding Box", "VisualAngleBoundingBox")]
    public class NewMNReadVisualAngleBoundingBoxDisplayOptions : CommonPropertyGroup, INewMNReadStimulusDisplayOptions
    {
    }
}

using BGC.Parameters;

namespace NewMNRead
{
    /// <summary>
    /// How the MNRead task states a sentence's print size.
    /// </summary>
    public interface INewMNReadStimulusDisplayOptions : IPropertyGroup
    {
    }
}

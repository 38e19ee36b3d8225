using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// A Corsi stage's choice of which blocks a sequence lights: the built-in random sequences or a
    /// custom list.
    /// </summary>
    public interface ICorsiBlocksSequence : IPropertyGroup
    {
        bool IsValidSequenceList();
    }
}

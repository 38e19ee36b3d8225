using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// One stimulus of an assessment's collection, titled in the editor's lists.
    /// </summary>
    public interface IStimulus : IPropertyGroup
    {
        string ItemTitle { get; }

        /// <summary>
        /// The title of the stimulus's kind.
        /// </summary>
        string GetSelectionTitle();
    }
}

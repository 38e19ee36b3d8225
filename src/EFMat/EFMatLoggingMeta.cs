using NewMuri.Core;

namespace EFMat
{
    /// <summary>
    /// The logging meta an EFMat panel or bootstrapper hands to its task: the serialized stage info
    /// and script context, and whether a trial's reaction time includes its feedback.
    /// </summary>
    public class EFMatLoggingMeta : PartLoggingMeta
    {
    }
}

using BGC.Parameters;

namespace NewMNRead
{
    /// <summary>
    /// Print size in logMAR.
    /// </summary>
    [PropertyChoiceTitle("LogMAR", "LogMAR")]
    public class NewMNReadLogMARDisplayOption : CommonPropertyGroup, INewMNReadStimulusDisplayOptions
    {
    }
}

using TaskPattern;

namespace NewMuri
{
    /// <summary>
    /// The stimulus view of a tutorial phase, which runs no trials: it shows nothing.
    /// </summary>
    public class MuriTutorialStimulusView : GeneralTaskView
    {
    }
}

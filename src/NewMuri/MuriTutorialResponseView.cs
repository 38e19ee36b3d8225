using TaskPattern;

namespace NewMuri
{
    /// <summary>
    /// The response view of a tutorial phase, which runs no trials: it takes no answers.
    /// </summary>
    public class MuriTutorialResponseView : GeneralTaskResponseView
    {
    }
}

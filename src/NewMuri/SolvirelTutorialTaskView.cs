using TaskPattern;

namespace NewMuri
{
    /// <summary>
    /// Task view of a "squared" task's tutorial phase, which shows only its instruction screens and
    /// runs no trials: it shows nothing.
    /// </summary>
    public class SolvirelTutorialTaskView : GeneralTaskView
    {
    }
}

using TaskPattern;

namespace NewBack2
{
    /// <summary>
    /// The current trial's item config, handed to both the stimulus and the response view.
    /// </summary>
    public class Back2ViewConfig : ITaskViewConfig
    {
        public Back2ItemConfig itemConfig;
    }
}

using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// Base of the task configs of the MURI tasks. The tasks provider gives each builder a shallow
    /// copy, on which the builder sets the phase's dataset and stimulus set.
    /// </summary>
    public class CoreTaskConfig : ITaskConfig
    {
    }
}

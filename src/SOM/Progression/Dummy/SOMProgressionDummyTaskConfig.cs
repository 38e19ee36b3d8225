using TaskPattern;

namespace SOM.Progression.Dummy
{
    /// <summary>
    /// Configuration for SOM progression.
    /// </summary>
    public class SOMProgressionDummyTaskConfig : ITaskConfig
    {
    }
}

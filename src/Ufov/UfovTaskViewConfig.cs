using TaskPattern;

namespace Ufov
{
    /// <summary>
    /// Settings of the UFOV task view; it needs none beyond its elements.
    /// </summary>
    public class UfovTaskViewConfig : ITaskViewConfig
    {
    }
}

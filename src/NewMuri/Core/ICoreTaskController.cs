using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// A MURI task controller: configured with an ICoreTaskControllerConfig, then begun.
    /// </summary>
    public interface ICoreTaskController : ITaskController
    {
    }
}

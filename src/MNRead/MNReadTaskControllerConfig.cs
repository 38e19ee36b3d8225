using TaskPattern;

namespace MNRead
{
    /// <summary>
    /// Old MNRead task controller config; the bootstrapper hands it over empty.
    /// </summary>
    public class MNReadTaskControllerConfig : ITaskControllerConfig
    {
    }
}

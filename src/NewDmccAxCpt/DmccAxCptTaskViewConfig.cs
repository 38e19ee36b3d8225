using TaskPattern;

namespace NewDmccAxCpt
{
    /// <summary>
    /// View options for the task container.
    /// </summary>
    public class DmccAxCptTaskViewConfig : ITaskViewConfig
    {
        public bool includeProgess;
    }
}

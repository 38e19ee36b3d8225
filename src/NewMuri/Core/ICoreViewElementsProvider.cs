using TaskPattern;

namespace NewMuri.Core
{
    /// <summary>
    /// Hands out extra scene elements by key, for trial parts that are not one of the task's views
    /// (for example a question shown after the response).
    /// </summary>
    public interface ICoreViewElementsProvider
    {
        ITaskViewElements ViewElementsWithKey(string key);
    }
}

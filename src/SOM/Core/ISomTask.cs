using System.Collections.Generic;

namespace SOM.Core
{
    /// <summary>
    /// A SOM task: its controller waits until every task has loaded its clips, and the game learns
    /// from it which instrument buttons the activity uses.
    /// </summary>
    public interface ISomTask
    {
        bool IsDoneLoading { get; }

        List<string> GetAllButtonKeysInTask();
    }
}

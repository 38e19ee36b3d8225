using System.Collections.Generic;
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// Builds, from its task config and view elements, the tasks (phases) an EFMat controller runs,
    /// in run order.
    /// </summary>
    public interface IEFMatTasksBuilder
    {
        List<ITask> Tasks { get; }
        int Count { get; }

        void BuildTasks();
    }
}

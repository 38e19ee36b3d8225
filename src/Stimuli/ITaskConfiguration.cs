using BGC.Parameters;
using BGC.Parameters.Algorithms;

namespace Stimuli
{
    /// <summary>
    /// The task settings an assessment holds: which kind of task runs and the algorithm its trials
    /// follow.
    /// </summary>
    public interface ITaskConfiguration : IPropertyGroup
    {
        TaskType GetTaskType();

        /// <summary>
        /// The algorithm the task's trials follow; null when the configuration has none.
        /// </summary>
        IAlgorithm GetAlgorithm();
    }
}

using System.Collections.Generic;
using EFMat;
using TaskPattern;

namespace EFMatPasat
{
    /// <summary>
    /// Builds the PASAT phases in run order: practice (if enabled), remedial (if enabled, after
    /// practice) and the assessment; a task-only choice builds just the practice, the practice
    /// and remedial, or the assessment.
    /// </summary>
    public class EFMatPasatTasks : IEFMatTasksBuilder
    {
        private List<ITask> _tasks;

        public EFMatPasatTaskConfig TaskConfig { get; set; }
        public EFMatPasatTaskControllerViewElements ViewElements { protected get; set; }

        public List<ITask> Tasks => _tasks;

        public int Count => _tasks?.Count ?? 0;

        public void BuildTasks()
        {
            _tasks = new List<ITask>();
            EFMatPasatTaskConfig.TaskOnlyType only = TaskConfig.taskOnlyType;
            bool practice = only == EFMatPasatTaskConfig.TaskOnlyType.None ? TaskConfig.enablePractice : only != EFMatPasatTaskConfig.TaskOnlyType.Assessment;
            bool remedial = only == EFMatPasatTaskConfig.TaskOnlyType.None ? TaskConfig.enableRemedial : only == EFMatPasatTaskConfig.TaskOnlyType.PracticeAndRemedial;

            if (practice)
            {
                Build(new EFMatPasatTask { isPractice = true });
                if (remedial)
                {
                    Build(new EFMatPasatRemedialTask { isPractice = true });
                }
            }
            if (only == EFMatPasatTaskConfig.TaskOnlyType.None || only == EFMatPasatTaskConfig.TaskOnlyType.Assessment)
            {
                Build(new EFMatPasatTask());
            }
        }

        private void Build(EFMatPasatTask task)
        {
            _tasks.Add(new EFMatPasatTaskBuilder
            {
                task = task,
                TaskConfig = EFMatCloneUtil.ShallowClone(TaskConfig),
                ViewElements = ViewElements,
            }.BuildTask());
        }
    }
}

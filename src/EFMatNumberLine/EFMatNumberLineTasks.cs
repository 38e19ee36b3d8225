using System.Collections.Generic;
using EFMat;
using TaskPattern;

namespace EFMatNumberLine
{
    /// <summary>
    /// Builds the number-line phases in run order: practice (if enabled), remedial (if enabled,
    /// after practice) and the assessment; a task-only choice builds just the practice, the
    /// practice and remedial, or the assessment.
    /// </summary>
    public class EFMatNumberLineTasks : IEFMatTasksBuilder
    {
        private List<ITask> _tasks;

        public EFMatNumberLineTaskConfig TaskConfig { get; set; }
        public EFMatNumberLineTaskControllerViewElements ViewElements { protected get; set; }

        public List<ITask> Tasks => _tasks;

        public int Count => _tasks?.Count ?? 0;

        public void BuildTasks()
        {
            _tasks = new List<ITask>();
            EFMatNumberLineTaskConfig.TaskOnlyType only = TaskConfig.taskOnlyType;
            bool practice = only == EFMatNumberLineTaskConfig.TaskOnlyType.None ? TaskConfig.enablePractice : only != EFMatNumberLineTaskConfig.TaskOnlyType.Assessment;
            bool remedial = only == EFMatNumberLineTaskConfig.TaskOnlyType.None ? TaskConfig.enableRemedial : only == EFMatNumberLineTaskConfig.TaskOnlyType.PracticeAndRemedial;

            if (practice)
            {
                Build(new EFMatNumberLineTask { isPractice = true });
                if (remedial)
                {
                    Build(new EFMatNumberLineRemedialTask { isPractice = true });
                }
            }
            if (only == EFMatNumberLineTaskConfig.TaskOnlyType.None || only == EFMatNumberLineTaskConfig.TaskOnlyType.Assessment)
            {
                Build(new EFMatNumberLineTask());
            }
        }

        private void Build(EFMatNumberLineTask task)
        {
            _tasks.Add(new EFMatNumberLineTaskBuilder
            {
                task = task,
                TaskConfig = EFMatCloneUtil.ShallowClone(TaskConfig),
                ViewElements = ViewElements,
            }.BuildTask());
        }
    }
}

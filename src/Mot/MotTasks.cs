using System.Collections.Generic;
using EFMat;
using TaskPattern;

namespace Mot
{
    /// <summary>
    /// Builds the MOT phases in run order: practice (if enabled), remedial (if enabled, after
    /// practice) and the assessment; a task-only choice builds just the practice, the practice
    /// and remedial, or the assessment.
    /// </summary>
    public class MotTasks : IEFMatTasksBuilder
    {
        private List<ITask> _tasks;

        public MotTaskConfig TaskConfig { get; set; }
        public MotTaskControllerViewElements ViewElements { protected get; set; }

        public List<ITask> Tasks => _tasks;

        public int Count => _tasks?.Count ?? 0;

        public void BuildTasks()
        {
            _tasks = new List<ITask>();
            MotTaskConfig.TaskOnlyType only = TaskConfig.taskOnlyType;
            bool practice = only == MotTaskConfig.TaskOnlyType.None ? TaskConfig.enablePractice : only != MotTaskConfig.TaskOnlyType.Assessment;
            bool remedial = only == MotTaskConfig.TaskOnlyType.None ? TaskConfig.enableRemedial : only == MotTaskConfig.TaskOnlyType.PracticeAndRemedial;

            if (practice)
            {
                Build(new MotTask { isPractice = true });
                if (remedial)
                {
                    Build(new MotRemedialTask { isPractice = true });
                }
            }
            if (only == MotTaskConfig.TaskOnlyType.None || only == MotTaskConfig.TaskOnlyType.Assessment)
            {
                Build(new MotTask());
            }
        }

        private void Build(MotTask task)
        {
            _tasks.Add(new MotTaskBuilder
            {
                task = task,
                TaskConfig = EFMatCloneUtil.ShallowClone(TaskConfig),
                ViewElements = ViewElements,
            }.BuildTask());
        }
    }
}

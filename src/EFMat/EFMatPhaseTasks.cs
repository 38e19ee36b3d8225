using System.Collections.Generic;
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// Builds the phases of a task in run order: practice (if enabled), remedial (if enabled, after
    /// practice) and the assessment; a task-only choice builds just the practice, the practice and
    /// remedial, or the assessment. Each phase's builder gets its own copy of the task config.
    /// Subclasses read the phase flags from their config and make the phase tasks and builders.
    /// </summary>
    public abstract class EFMatPhaseTasks<TConfig, TViewElements> : IEFMatTasksBuilder
        where TConfig : ITaskConfig
        where TViewElements : ITaskViewElements
    {
        private List<ITask> _tasks;

        public TConfig TaskConfig { get; set; }
        public TViewElements ViewElements { protected get; set; }

        public List<ITask> Tasks => _tasks;

        public int Count => _tasks?.Count ?? 0;

        #region Phase flags
        protected abstract bool EnablePractice { get; }
        protected abstract bool EnableRemedial { get; }
        protected abstract bool TaskOnlyNone { get; }
        protected abstract bool TaskOnlyPracticeAndRemedial { get; }
        protected abstract bool TaskOnlyAssessment { get; }
        #endregion

        protected abstract EFMatPhaseTask NewTask();
        protected abstract EFMatPhaseTask NewRemedialTask();

        /// <summary>
        /// The phase's builder, holding the task; its config and view elements are set here.
        /// </summary>
        protected abstract EFMatTaskBuilder NewBuilder(EFMatPhaseTask task);

        public void BuildTasks()
        {
            _tasks = new List<ITask>();
            bool practice = TaskOnlyNone ? EnablePractice : !TaskOnlyAssessment;
            bool remedial = TaskOnlyNone ? EnableRemedial : TaskOnlyPracticeAndRemedial;

            if (practice)
            {
                Build(Practice(NewTask()));
                if (remedial)
                {
                    Build(Practice(NewRemedialTask()));
                }
            }
            if (TaskOnlyNone || TaskOnlyAssessment)
            {
                Build(NewTask());
            }
        }

        private static EFMatPhaseTask Practice(EFMatPhaseTask task)
        {
            task.isPractice = true;
            return task;
        }

        private void Build(EFMatPhaseTask task)
        {
            EFMatTaskBuilder builder = NewBuilder(task);
            builder.TaskConfig = EFMatCloneUtil.ShallowClone(TaskConfig);
            builder.ViewElements = ViewElements;
            _tasks.Add(builder.BuildTask());
        }
    }
}

using System.Collections.Generic;

namespace TaskPattern
{
    /// <summary>
    /// Builds the list of tasks a controller runs, in run order, from the task config, view elements
    /// and a shared data source. The base builds the data source, then tutorial, practice, remedial
    /// and assessment tasks; each Create step adds nothing unless overridden.
    /// </summary>
    public class GeneralTaskTasks
    {
        public List<ITask> Tasks { get; set; }
        public ITaskConfig TaskConfig { get; set; }
        public ITaskViewElements ViewElements { get; set; }
        public ITaskDataSource DataSource { get; set; }

        public virtual void BuildTasks()
        {
            Tasks = new List<ITask>();

            CreateDataSource();
            CreateTutorialTask();
            CreatePracticeTask();
            CreateRemedialTask();
            CreateAssessmentTask();
        }

        protected virtual void CreateDataSource()
        {
        }

        protected virtual void CreateTutorialTask()
        {
        }

        protected virtual void CreatePracticeTask()
        {
        }

        protected virtual void CreateRemedialTask()
        {
        }

        protected virtual void CreateAssessmentTask()
        {
        }
    }
}

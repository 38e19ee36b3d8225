using System.Collections.Generic;
using EFMat;
using TaskPattern;

namespace EFMatFluency
{
    /// <summary>
    /// Builds the fluency phases in run order: the scripted tutorial, the practice, the remedial
    /// round (run only after a failed practice) and the timed assessment, each as enabled; a
    /// task-only run has the assessment alone. The dataset is the one the run's dataset choice names
    /// ("QM" or "WJ"; past the list, the QM/WJ flags decide).
    /// </summary>
    public class EFMatFluencyTasks : IEFMatTasksBuilder
    {
        private List<ITask> _tasks;

        public EFMatFluencyTaskConfig TaskConfig { get; set; }
        public EFMatFluencyTaskControllerViewElements ViewElements { get; set; }

        public List<ITask> Tasks => _tasks;
        public int Count => _tasks?.Count ?? 0;

        public void BuildTasks()
        {
            _tasks = new List<ITask>();
            CreateDataSource();

            if (!TaskConfig.taskOnly)
            {
                if (TaskConfig.enableTutorial)
                {
                    Build(new EFMatFluencyTutorialTaskBuilder());
                }
                if (TaskConfig.enablePractice)
                {
                    Build(new EFMatFluencyPracticeTaskBuilder());
                    if (TaskConfig.enableRemedial && TaskConfig.usingRemedial)
                    {
                        Build(new EFMatFluencyRemedialTaskBuilder());
                    }
                }
            }
            if (TaskConfig.taskOnly || TaskConfig.enableAssessment)
            {
                Build(new EFMatFluencyBaseTaskBuilder());
            }
        }

        private void Build(EFMatFluencyBaseTaskBuilder builder)
        {
            builder.DataSource = TaskConfig.dataSource;
            builder.TaskConfig = EFMatCloneUtil.ShallowClone(TaskConfig);
            builder.ViewElements = ViewElements;
            _tasks.Add(builder.BuildTask());
        }

        private void CreateDataSource()
        {
            var dataSource = new EFMatFluencyDataSource();
            dataSource.Configure(new EFMatFluencyDataSourceConfig { datasets = ViewElements.datasets });
            TaskConfig.dataSource = dataSource;

            EFMatFluencyTaskConfig.FluencyDatasetList list = TaskConfig.datasetList;
            if (list == EFMatFluencyTaskConfig.FluencyDatasetList.MAX)
            {
                list = TaskConfig.wjDataset && !TaskConfig.qmDataset ? EFMatFluencyTaskConfig.FluencyDatasetList.WJ : EFMatFluencyTaskConfig.FluencyDatasetList.QM;
            }
            TaskConfig.dataset = dataSource.DatasetWithKey(list.ToString());
        }
    }
}

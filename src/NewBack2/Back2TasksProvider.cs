using System.Collections.Generic;
using CoreTP;
using NewMuri.Core;
using TaskPattern;

namespace NewBack2
{
    /// <summary>
    /// Builds the Back2 phases from one shared data source: the task-only phase alone, or the
    /// enabled ones of tutorial and practice followed by the assessment, which always runs.
    /// </summary>
    public class Back2TasksProvider : CoreTasksProvider
    {
        private Back2TaskConfig _taskConfig => TaskConfig as Back2TaskConfig;

        public Back2DataSource DataSource { get; set; }

        public override void BuildTasks()
        {
            _tasks = new List<ITask>();

            // The data source must exist before any builder is configured.
            CreateDataSource();

            if (_taskConfig.taskOnly)
            {
                BuildTask(new Back2TaskOnlyTaskBuilder());
                return;
            }

            if (_taskConfig.enableTutorial)
            {
                BuildTask(new Back2TutorialTaskBuilder());
            }
            if (_taskConfig.enablePractice)
            {
                BuildTask(new Back2PracticeTaskBuilder());
            }
            BuildTask(new Back2AssessmentTaskBuilder());
        }

        private void BuildTask(CoreTaskBuilder builder)
        {
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        /// <summary>
        /// Each builder gets its own shallow copy of the config, because it writes the phase's
        /// dataset into it.
        /// </summary>
        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;
            return builder;
        }

        /// <summary>
        /// Loads the trial file once (the file at trialJsonFile if there is one, else the dataset
        /// asset datasetId) and applies the timing to every phase's trials.
        /// </summary>
        protected virtual void CreateDataSource()
        {
            var dataSource = new Back2DataSource();
            dataSource.Configure(new Back2DataSourceConfig
            {
                datasetSourceAssetSet = (ViewElements as Back2TaskControllerViewElements).datasetSourceAssetSet,
                timingConfig = _taskConfig.TimingConfig as Back2TimingConfig,
                fixedTrials = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                datasetId = _taskConfig.datasetId,
                trialJsonFile = _taskConfig.trialJsonFile
            });
            DataSource = dataSource;
        }

        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfig)
        {
            return CoreTPCloneUtil.CtpShallowClone(taskConfig);
        }
    }
}

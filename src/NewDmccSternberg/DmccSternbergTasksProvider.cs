using System.Collections.Generic;
using CoreTP;
using NewMuri.Core;
using TaskPattern;

namespace NewDmccSternberg
{
    /// <summary>
    /// Builds the Sternberg phases from one shared data source: the task-only phase alone, or the
    /// enabled ones of tutorial, practice, remedial and assessment, in that order. The remedial
    /// phase runs only after a failed practice (the task runner decides).
    /// </summary>
    public class DmccSternbergTasksProvider : CoreTasksProvider
    {
        private DmccSternbergTaskConfig _taskConfig => TaskConfig as DmccSternbergTaskConfig;

        public ITaskDataSource DataSource { get; set; }

        public override void BuildTasks()
        {
            _tasks = new List<ITask>();

            // The data source must exist before any builder is configured.
            CreateDataSource();

            if (_taskConfig.taskOnly)
            {
                BuildTask(new DmccSternbergTaskOnlyTaskBuilder());
                return;
            }

            if (_taskConfig.enableTutorial)
            {
                BuildTask(new DmccSternbergTutorialTaskBuilder());
            }
            if (_taskConfig.enablePractice)
            {
                BuildTask(new DmccSternbergPracticeTaskBuilder());
            }
            if (_taskConfig.enableRemedial)
            {
                BuildTask(new DmccSternbergRemedialTaskBuilder());
            }
            if (_taskConfig.enableAssessment)
            {
                BuildTask(new DmccSternbergAssessmentTaskBuilder());
            }
        }

        protected void BuildTask(CoreTaskBuilder builder)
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
            var dataSource = new DmccSternbergDataSource();
            dataSource.Configure(new DmccSternbergDataSourceConfig
            {
                datasetSourceAssetSet = (ViewElements as DmccSternbergTaskControllerViewElements).datasetSourceAssetSet,
                timingConfig = _taskConfig.TimingConfig as DmccSternbergTimingConfig,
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

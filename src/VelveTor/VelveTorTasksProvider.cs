using System.Collections.Generic;
using CoreTP;
using NewMuri.Core;
using NewVelveTor;
using TaskPattern;

namespace VelveTor
{
    /// <summary>
    /// Builds the ordered list of phase tasks from the config flags, all on one data source:
    /// task only, or tutorial, practice and then always the assessment. enableRemedial is not read
    /// (the old config holds no practice error count to fail a practice by).
    /// </summary>
    public class VelveTorTasksProvider : CoreTasksProvider
    {
        private VelveTorTaskConfig _taskConfig
        {
            get => TaskConfig as VelveTorTaskConfig;
        }

        public VelveTorDataSource DataSource { get; set; }

        public override void BuildTasks()
        {
            _tasks = new List<ITask>();
            CreateDataSource();
            if (_taskConfig.taskOnly)
            {
                BuildTask(new VelveTorTaskOnlyTaskBuilder());
                return;
            }
            if (_taskConfig.enableTutorial)
            {
                BuildTask(new VelveTorTutorialTaskBuilder());
            }
            if (_taskConfig.enablePractice)
            {
                BuildTask(new VelveTorPracticeTaskBuilder());
            }
            BuildTask(new VelveTorAssessmentTaskBuilder());
        }

        void BuildTask(CoreTaskBuilder builder)
        {
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        /// <summary>
        /// Each builder gets its own shallow clone of the config, so the dataset it sets stays
        /// with its phase.
        /// </summary>
        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            builder.TaskConfig = CoreTPCloneUtil.CtpShallowClone(_taskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;
            return builder;
        }

        protected virtual void CreateDataSource()
        {
            var source = new VelveTorDataSource();
            source.Configure(new VelveTorDataSourceConfig
            {
                SelectorAlgorithm = _taskConfig.SelectorAlgorithm,
                TimeConstraint = _taskConfig.TimeConstraint,
                UseTrialCount = _taskConfig.UseTrialCount,
                TrialCount = _taskConfig.TrialCount,
                datasetSourceAssetSet = (ViewElements as VelveTorTaskControllerViewElements).datasetSourceAssetSet,
                fixedTrials = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                datasetId = _taskConfig.datasetId,
                trialJsonFile = _taskConfig.trialJsonFile
            });
            DataSource = source;
        }
    }
}

/*
 * Creates one shared data source from the task config, then builds the ordered task list. With
 * taskOnly set, only the task-only task is built. Otherwise, tutorial and practice are added when
 * enabled and the assessment always comes last; for example, tutorial on and practice off gives
 * tutorial, then assessment. Every builder receives the same data source and view elements but its
 * own clone of the task config.
 */
using System.Collections.Generic;
using NewMuri.Core;
using CoreTP;

namespace NewDmccStroop
{
    public class DmccStroopTasksProvider : CoreTasksProvider
    {
        private DmccStroopTaskConfig _taskConfig { get { return TaskConfig as DmccStroopTaskConfig; } }

        public DmccStroopDataSource DataSource { get; set; }

        public override void BuildTasks()
        {

            _tasks = new List<TaskPattern.ITask>();
            // Must come before any builder is configured, because ConfigureBuilder hands
            // DataSource to each one.
            CreateDataSource();
            if (_taskConfig.taskOnly)
            {
                BuildTaskOnly();
                return;
            }

            if (_taskConfig.enableTutorial)
            {
                BuildTutorial();
            }

            if (_taskConfig.enablePractice)
            {
                BuildPractice();
            }

            BuildAssessment();
        }

        private void BuildTaskOnly()
        {
            BuildTask(new DmccStroopTaskOnlyTaskBuilder());
        }

        private void BuildTutorial()
        {
            BuildTask(new DmccStroopTutorialTaskBuilder());
        }

        private void BuildPractice()
        {
            BuildTask(new DmccStroopPracticeTaskBuilder());
        }

        private void BuildRemedial()
        {
            BuildTask(new DmccStroopRemedialTaskBuilder());
        }

        private void BuildAssessment()
        {
            BuildTask(new DmccStroopAssessmentTaskBuilder());
        }

        private void BuildTask(CoreTaskBuilder builder)
        {
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            // Each builder gets a config from CtpShallowClone, because builders write dataset,
            // stimulusSet and dataSource into the config they hold.
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;
            return builder;
        }

        protected virtual void CreateDataSource()
        {
            DmccStroopDataSource source = new DmccStroopDataSource();
            // The direct cast throws InvalidCastException if ViewElements is not of the Stroop
            // type; a non-null TimingConfig must likewise be a DmccStroopTimingConfig.
            source.Configure(new DmccStroopDataSourceConfig
            {

                SelectorAlgorithm = _taskConfig.SelectorAlgorithm,
                TimeConstraint = _taskConfig.TimeConstraint,
                UseTrialCount = _taskConfig.UseTrialCount,
                TrialCount = _taskConfig.TrialCount,

                datasetId = _taskConfig.datasetId,
                trialJsonFile = _taskConfig.trialJsonFile,
                datasetSourceAssetSet = ((DmccStroopTaskControllerViewElements)ViewElements).datasetSourceAssetSet,
                timingConfig = (DmccStroopTimingConfig)_taskConfig.TimingConfig,
                fixedTrials = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,

            });
            DataSource = source;
        }

        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            return CoreTPCloneUtil.CtpShallowClone(taskConfg);
        }

    }
}

/*
 * Builds the ordered task list for one run: it creates a single data source from the task config,
 * then adds a task-only task, or tutorial, practice and assessment tasks, according to config
 * flags. Every builder gets the same data source and view elements plus a config from
 * ShallowCloneConfig. Tasks appear in the list in the order they are added.
 */
using System.Collections.Generic;
using TaskPattern;
using UnityEngine;
using CoreTP;
using NewMuri.Core;

namespace DalbeVia
{
    public class DalbeViaTasksProvider : CoreTasksProvider
    {
        private DalbeViaTaskConfig _taskConfig => TaskConfig as DalbeViaTaskConfig;
        public DalbeViaDataSource DataSource { get; set; }

        public override void BuildTasks()
        {
            // The list is recreated on every call, so an earlier build's tasks are dropped.
            _tasks = new List<ITask>();

            // The data source must exist before any builder is configured, since ConfigureBuilder
            // hands it to each one.
            CreateDataSource();

            // taskOnly overrides the tutorial and practice flags: it adds one task and returns
            // before the assessment.
            if (_taskConfig.taskOnly)
            {
                BuildTaskOnly();
                return;
            }

            // With both flags on, the order is tutorial, practice, then assessment; the assessment
            // is added whenever taskOnly is off.
            if (_taskConfig.enableTutorial)
            {
                BuildTutorial();
            }

            if (_taskConfig.enablePractice)
            {
                BuildPractice();
            }

            // ONLY BUILD SINGLE ASSESSMENT FOR THIS PERSONA-BATTER
            BuildAssessment();
        }
        private void BuildTaskOnly()
        {
            BuildTask(new DalbeViaTaskOnlyTaskBuilder());
        }
        private void BuildTutorial()
        {
            BuildTask(new DalbeViaTutorialTaskBuilder());
        }
        private void BuildPractice()
        {
            BuildTask(new DalbeViaPracticeTaskBuilder());
        }
        private void BuildRemedial()
        {
            BuildTask(new DalbeViaRemedialTaskBuilder());
        }
        private void BuildAssessment()
        {
            BuildTask(new DalbeViaAssessmentTaskBuilder());
        }
        private void BuildTask(CoreTaskBuilder builder)
        {
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;

            // BuilderConfig is set to null for every builder.
            builder.BuilderConfig = null;
            return builder;
        }

        protected virtual void CreateDataSource()
        {
            // The ViewElements cast needs DalbeViaTaskControllerViewElements, and the timing cast
            // throws unless TimingConfig is null or a DalbeViaTimingConfig.
            var dataSourceConfig = new DalbeViaDataSourceConfig()
            {
                SelectorAlgorithm = _taskConfig.SelectorAlgorithm,
                TimeConstraint = _taskConfig.TimeConstraint,
                UseTrialCount = _taskConfig.UseTrialCount,
                TrialCount = _taskConfig.TrialCount,

                datasetSourceAssetSet = ((DalbeViaTaskControllerViewElements)ViewElements).datasetSourceAssetSet,
                timingConfig = (DalbeViaTimingConfig)_taskConfig.TimingConfig,
                fixedTrials = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                datasetId = _taskConfig.datasetId,
                trialJsonFile = _taskConfig.trialJsonFile
            };

            var dataSource = new DalbeViaDataSource();
            // Configure builds every dataset at once, so all exist before the first builder asks
            // for one.
            dataSource.Configure(dataSourceConfig);
            DataSource = dataSource;
        }

        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            return CoreTPCloneUtil.CtpShallowClone<CoreTaskConfig>(taskConfg);
        }
    }
}

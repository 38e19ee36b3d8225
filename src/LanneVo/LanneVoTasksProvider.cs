/*
 * Builds the ordered task list for a run. BuildTasks first creates one data source from the task
 * config, then adds tasks in order. If taskOnly is set, only the task-only task is added;
 * otherwise tutorial and practice are added when enabled, always followed by the assessment. Each
 * builder shares the same data source and view elements but gets its own config clone. The
 * assessment-family builders write dataSource, dataset and stimulusSet into that clone.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreTP;
using TaskPattern;
using NewMuri.Core;
using NewLanneVo;

namespace LanneVo
{
    public class LanneVoTasksProvider : CoreTasksProvider
    {
        private LanneVoTaskConfig _taskConfig { get { return TaskConfig as LanneVoTaskConfig; } }

        public LanneVoDataSource DataSource { get; set; }

        // ----------------------------------------------------------------------
        // ITaskProviderSource
        public override void BuildTasks()
        {
            // Starts a fresh list, so calling again rebuilds everything, including a new data
            // source.
            _tasks = new List<ITask>();
            // Must run before any builder, since ConfigureBuilder hands out DataSource.
            CreateDataSource();
            // Returns early, so tutorial, practice and assessment are skipped.
            if (_taskConfig.taskOnly) { BuildTaskOnly(); return; }
            if (_taskConfig.enableTutorial) { BuildTutorial(); }
            if (_taskConfig.enablePractice) { BuildPractice(); }
            BuildAssessment();
        }
        // ITaskProvideSource
        // ----------------------------------------------------------------------

        // ----------------------------------------------------------------------
        // Builder concrete subclass Constructors
        private void BuildTaskOnly() { BuildTask(new LanneVoTaskOnlyTaskBuilder()); }
        private void BuildTutorial() { BuildTask(new LanneVoTutorialTaskBuilder()); }
        private void BuildPractice() { BuildTask(new LanneVoPracticeTaskBuilder()); }
        private void BuildRemedial() { BuildTask(new LanneVoRemedialTaskBuilder()); }
        private void BuildAssessment() { BuildTask(new LanneVoAssessmentTaskBuilder()); }
        // Builder concrete subclass Constructors
        // ----------------------------------------------------------------------

        // ----------------------------------------------------------------------
        // Task Builders
        private void BuildTask(CoreTaskBuilder builder) { Tasks.Add(ConfigureBuilder(builder).BuildTask()); }
        /// <summary>
        /// Sets the four builder inputs that the base builder properties read before BuildTask
        /// runs.
        /// </summary>
        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            // LanneVo builders take no builder config.
            builder.BuilderConfig = null;
            return builder;
        }

        // Data Source
        protected virtual void CreateDataSource()
        {
            LanneVoDataSource dataSource = new LanneVoDataSource();
            // Configure loads the trial JSON and builds every keyed dataset right away, so any
            // JSON problem shows up here.
            dataSource.Configure(
                new LanneVoDataSourceConfig {
                    SelectorAlgorithm = _taskConfig.SelectorAlgorithm,
                    TimeConstraint = _taskConfig.TimeConstraint,
                    UseTrialCount = _taskConfig.UseTrialCount,
                    TrialCount = _taskConfig.TrialCount,
                    datasetSourceAssetSet = (ViewElements as LanneVoTaskControllerViewElements).datasetSourceAssetSet,
                    timingConfig = _taskConfig.TimingConfig as LanneVoTimingConfig,
                    fixedTrials = _taskConfig.fixedTrials,
                    fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                    datasetId = _taskConfig.datasetId,
                    trialJsonFile = _taskConfig.trialJsonFile
                }
            );
            DataSource = dataSource;
        }

        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            // Delegates to CoreTPCloneUtil. It is virtual so a subclass can change how each
            // builder's config copy is made.
            return CoreTP.CoreTPCloneUtil.CtpShallowClone(taskConfg);
        }
        // Task Builders
        // ----------------------------------------------------------------------
    }
}

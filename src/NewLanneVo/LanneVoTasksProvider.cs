/*
 * Builds the list of LanneVo tasks the controller runs. BuildTasks first creates one data source
 * shared by all builders, then chooses a flow from the task config flags. The new tutorial and
 * task-only flows each build a single task and stop. Otherwise it appends tutorial, practice,
 * remedial and assessment in that order. ConfigureBuilder gives each builder the shared data
 * source and view elements plus its own result of ShallowCloneConfig.
 */
using System.Collections.Generic;
using UnityEngine;
using NewMuri.Core;
using CoreTP;

namespace NewLanneVo
{
    public class LanneVoTasksProvider : CoreTasksProvider
    {
        private LanneVoTaskConfig _taskConfig { get => TaskConfig as LanneVoTaskConfig; }

        public LanneVoDataSource DataSource { get; set; }

        public override void BuildTasks()
        {
            _tasks = new List<TaskPattern.ITask>();

            // Must run before any builder is configured, since ConfigureBuilder reads DataSource.
            CreateDataSource();

            // The new tutorial flag takes priority over every other flag and builds just one task.
            if (_taskConfig.enableNewTutorial)
            {
                BuildNewTutorial();
                return;
            }

            if (_taskConfig.taskOnly)
            {
                BuildTaskOnly();
                return;
            }

            // The flags below are checked independently. For example, practice, remedial and
            // assessment on with tutorial off gives [practice, remedial, assessment]. All off
            // gives an empty list.
            if (_taskConfig.enableTutorial)
            {
                BuildTutorial();
            }
            if (_taskConfig.enablePractice)
            {
                BuildPractice();
                // Remedial is only built when practice is enabled as well.
                if (_taskConfig.enableRemedial){
                    BuildRemedial();
                }
            }
            if (_taskConfig.enableAssessment)
            {
                BuildAssessment();
            }
        }

        private void BuildTaskOnly()
        {
            BuildTask(new LanneVoTaskOnlyTaskBuilder());
        }

        private void BuildTutorial()
        {
            BuildTask(new LanneVoTutorialTaskBuilder());
        }

        private void BuildPractice()
        {
            BuildTask(new LanneVoPracticeTaskBuilder());
        }

        private void BuildRemedial()
        {
            BuildTask(new LanneVoRemedialTaskBuilder());
        }

        private void BuildAssessment()
        {
            BuildTask(new LanneVoAssessmentTaskBuilder());
        }

        private void BuildNewTutorial()
        {
            BuildTask(new LanneVoNewTutorialTaskBuilder());
        }

        private void BuildTask(CoreTaskBuilder builder)
        {
            // Tasks are appended in the order these helpers are called, and that order is the run
            // order of the list.
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            // Each builder gets the result of ShallowCloneConfig rather than _taskConfig itself,
            // and builders write their dataset and stimulus set into what they receive.
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;

            return builder;
        }

        protected virtual void CreateDataSource()
        {
            //  Create shared data source
            var dsc = new LanneVoDataSourceConfig
            {
                SelectorAlgorithm = _taskConfig.SelectorAlgorithm,
                TimeConstraint = _taskConfig.TimeConstraint,
                UseTrialCount = _taskConfig.UseTrialCount,
                TrialCount = _taskConfig.TrialCount,
                datasetSourceAssetSet = ((LanneVoTaskControllerViewElements)ViewElements).datasetSourceAssetSet,
                timingConfig = (LanneVoTimingConfig)_taskConfig.TimingConfig,
                fixedTrials = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                datasetId = _taskConfig.datasetId,
                trialJsonFile = _taskConfig.trialJsonFile,
            };

            var ds = new LanneVoDataSource();
            ds.Configure(dsc);
            DataSource = ds;
        }

        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            // The clone comes from CoreTPCloneUtil; overriding this changes what every builder
            // receives.
            return CoreTPCloneUtil.CtpShallowClone(taskConfg);
        }
    }
}

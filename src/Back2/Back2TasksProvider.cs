/*
 * Builds the ordered list of Back2 tasks for a session. BuildTasks first makes one data source
 * from the task config and view elements, shared by all builders. It then adds either only the
 * task-only task, or the tutorial and practice when enabled followed by the assessment. Before
 * BuildTask runs, each builder gets the shared data source, its own config from ShallowCloneConfig
 * and the same view elements.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

using NewMuri.Core;
using TaskPattern;
using NewBack2;

namespace Back2
{
    public class Back2TasksProvider : CoreTasksProvider
    {
        Back2TaskConfig _taskConfig { get { return TaskConfig as Back2TaskConfig; }}
        public Back2DataSource DataSource { get; set;}

        public override void BuildTasks() 
        {
            _tasks = new List<ITask>();
            CreateDataSource();
            // taskOnly overrides the tutorial and practice flags; nothing else is built.
            if (_taskConfig.taskOnly) {
                BuildTaskOnly();
                return;
            }
            if (_taskConfig.enableTutorial) {
                BuildTutorial();
            }
            if (_taskConfig.enablePractice) {
                BuildPractice();
            }
            BuildAssessment();
        }

        private void BuildTaskOnly()
        {
            BuildTask(new Back2TaskOnlyTaskBuilder());
        }

        private void BuildTutorial()
        {
            BuildTask(new Back2TutorialTaskBuilder());
        }

        private void BuildPractice()
        {
            BuildTask(new Back2PracticeTaskBuilder());
        }

        private void BuildRemedial()
        {
            BuildTask(new Back2RemedialTaskBuilder());
        }

        private void BuildAssessment()
        {
            BuildTask(new Back2AssessmentTaskBuilder());
        }


        private void BuildTask(CoreTaskBuilder builder)
        {
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource      = DataSource;
            // Each builder needs its own config object because builders write the dataset, data
            // source and stimulus set into the config they are given.
            builder.TaskConfig      = ShallowCloneConfig(_taskConfig);
            builder.ViewElements    = ViewElements;
            builder.BuilderConfig   = null;

            return builder;
        }

        protected virtual void CreateDataSource()
        {
            Back2DataSource dataSource = new Back2DataSource();
            // Both casts are explicit, so view elements or a timing config of the wrong type throw
            // InvalidCastException here.
            dataSource.Configure(new Back2DataSourceConfig() {
                datasetSourceAssetSet = ((Back2TaskControllerViewElements)ViewElements).datasetSourceAssetSet,
                timingConfig    = (Back2TimingConfig)_taskConfig.TimingConfig,
                fixedTrials     = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                datasetId       = _taskConfig.datasetId,
                trialJsonFile   = _taskConfig.trialJsonFile
            });
            
            DataSource = dataSource;
        }

        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            return CoreTP.CoreTPCloneUtil.CtpShallowClone<CoreTaskConfig>(taskConfg);  
        }
    }
}

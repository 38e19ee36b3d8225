/*
 * Decides which VelveTor tasks to build from the task config flags and builds each one with its
 * own builder. BuildTasks first creates the shared data source and then takes one path: the new
 * tutorial alone, the task-only task alone, or tutorial, practice, remedial and assessment in that
 * order as enabled. Every builder gets the same data source and view elements, and a config from
 * ShallowCloneConfig, before BuildTask runs.
 */
using System.Collections.Generic;
using CoreTP;
using NewMuri;
using NewMuri.Core;
using TaskPattern;

namespace NewVelveTor
{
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
            // The data source must exist before any builder is configured, because
            // ConfigureBuilder hands it to each one.
            CreateDataSource();
            // enableNewTutorial takes precedence over taskOnly and every other flag; with both
            // set, only the new tutorial is built. If all flags are false, no task is added.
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
            if (_taskConfig.enableTutorial)
            {
                BuildTutorial();
            }
            if (_taskConfig.enablePractice)
            {
                BuildPractice();
                // Remedial is checked only inside the practice branch. With tutorial, remedial and
                // assessment on and practice off, the result is tutorial and then assessment.
                if (_taskConfig.enableRemedial)
                {
                    BuildRemedial();
                }
            }
            
            if (_taskConfig.enableAssessment)
            {
                BuildAssessment();
            }
        }

        void BuildTaskOnly()
        {
            BuildTask(new VelveTorTaskOnlyTaskBuilder());
        }

        void BuildTutorial()
        {
            BuildTask(new VelveTorTutorialTaskBuilder());
        }

        void BuildPractice()
        {
            BuildTask(new VelveTorPracticeTaskBuilder());
        }

        void BuildRemedial()
        {
            BuildTask(new VelveTorRemedialTaskBuilder());
        }

        void BuildAssessment()
        {
            BuildTask(new VelveTorAssessmentTaskBuilder());
        }

        void BuildNewTutorial()
        {
            BuildTask(new VelveTorNewTutorialTaskBuilder());
        }

        void BuildTask(CoreTaskBuilder builder)
        {
            // Tasks are appended in call order, so the build order above is their order in Tasks.
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            // Each builder gets the config through ShallowCloneConfig, which subclasses may
            // override.
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            // BuilderConfig is cleared for every builder.
            builder.BuilderConfig = null;

            return builder;
        }
        protected virtual void CreateDataSource()
        {
            var source = new VelveTorDataSource();
            // Copies the selection, timing and trial-source settings from the task config. The
            // ViewElements cast gives null for other element types, which makes the
            // datasetSourceAssetSet read throw, and a timing config that is not a
            // VelveTorTimingConfig arrives as null.
            source.Configure(new VelveTorDataSourceConfig
            {
                SelectorAlgorithm = _taskConfig.SelectorAlgorithm,
                TimeConstraint = _taskConfig.TimeConstraint,
                UseTrialCount = _taskConfig.UseTrialCount,
                TrialCount = _taskConfig.TrialCount,
                datasetSourceAssetSet = (ViewElements as VelveTorTaskControllerViewElements).datasetSourceAssetSet,
                timingConfig = _taskConfig.TimingConfig as VelveTorTimingConfig,
                fixedTrials = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                datasetId = _taskConfig.datasetId,
                trialJsonFile = _taskConfig.trialJsonFile
            });
            DataSource = source;
        }

        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            return CoreTPCloneUtil.CtpShallowClone(taskConfg);
        }
    }
}

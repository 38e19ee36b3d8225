/*
 * Builds the ordered task list for a session. BuildTasks first creates one data source from the
 * task config and the controller's view elements. It then runs a stage builder for each enabled
 * stage. Every builder shares that data source and the view elements but receives its own shallow
 * copy of the task config. With taskOnly set, only the task-only stage is built; otherwise the
 * optional tutorial and practice stages come first and the assessment is always last.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;
using CoreTP;
using NewMuriMulti;

namespace MuriMulti {
    public class MuriMultiTasksProvider: CoreTasksProvider
    {
        private MuriMultiTaskConfig _taskConfig => TaskConfig as MuriMultiTaskConfig;

        public MuriMultiDataSource DataSource {get; set;}

        public override void BuildTasks()
        {
            _tasks = new List<ITask>();
            CreateDataSource();

            // taskOnly takes precedence over every enable flag.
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
            
            if (_taskConfig.enableTutorial2) {
                BuildTutorial2();
            }
            if (_taskConfig.enablePractice2) {
                BuildPractice2();
            }
            // With enableTutorial and enablePractice true and the rest false, this yields three
            // tasks: tutorial, practice, assessment.
            BuildAssessment();
        }

        private void BuildTaskOnly()
        {
            BuildTask(new MuriMultiTaskOnlyTaskBuilder());
        }
        private void BuildTutorial()
        {
            BuildTask(new MuriMultiTutorialTaskBuilder());
        }

        private void BuildTutorial2()
        {
            BuildTask(new MuriMultiTutorial2TaskBuilder());
        }

        private void BuildPractice()
        {
            BuildTask(new MuriMultiPracticeTaskBuilder());
        }

        private void BuildPractice2()
        {
            BuildTask(new MuriMultiPractice2TaskBuilder());
        }

        private void BuildRemedial()
        {
            BuildTask(new MuriMultiRemedialTaskBuilder());
        }

        private void BuildRemedial2()
        {
            BuildTask(new MuriMultiRemedial2TaskBuilder());
        }

        private void BuildAssessment()
        {
            BuildTask(new MuriMultiAssessmentTaskBuilder());
        }

        private void BuildTask(CoreTaskBuilder builder)
        {
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            // The copy keeps each builder's writes to dataset, stimulus set and data source apart.
            // Objects the config refers to, such as its timing config, stay shared.
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;
            return builder;
        }

        protected virtual void CreateDataSource()
        {
            // fixedPracticeTrials2 maps to fixedPractice2Trials. Both casts are direct, so objects
            // of another type throw InvalidCastException here.
            MuriMultiDataSourceConfig dSConfig = new MuriMultiDataSourceConfig {
                datasetId = _taskConfig.datasetId,
                datasetSourceAssetSet = ((MuriMultiTaskControllerViewElements)ViewElements).datasetSourceAssetSet,
                timingConfig = (MuriMultiTimingConfig)_taskConfig.TimingConfig,
                fixedTrials = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                fixedPractice2Trials = _taskConfig.fixedPracticeTrials2,
                trialJsonFile = _taskConfig.trialJsonFile
            };
            MuriMultiDataSource dataSource = new MuriMultiDataSource();
            dataSource.Configure(dSConfig);
            DataSource = dataSource;
        }

        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            // T is inferred as CoreTaskConfig, but MemberwiseClone copies the runtime type, so a
            // MuriMultiTaskConfig stays one for the builders' 'as' casts.
            return taskConfg.CtpShallowClone();
        }

    }
}

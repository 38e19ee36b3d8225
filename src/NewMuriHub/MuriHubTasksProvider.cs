/*
 * Builds the task list. It creates one data source from the controller's assets and task config,
 * then builds a single assessment task with it. Each builder gets that data source, the view
 * elements, and its own config from ShallowCloneConfig.
 */
using CoreTP;
using NewMuri;
using NewMuri.Core;
using System.Collections.Generic;
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubTasksProvider : CoreTasksProvider
    {
        private MuriHubTaskConfig _taskConfig => TaskConfig as MuriHubTaskConfig;
        public MuriHubDataSource DataSource { get; set; }

        public override void BuildTasks()
        {
            _tasks = new List<ITask>();

            // This must come before building, because ConfigureBuilder hands DataSource to the
            // builder.
            CreateDataSource();
            BuildAssessment();
        }

        private void BuildAssessment()
        {
            BuildTask(new MuriHubAssessmentTaskBuilder());
        }

        void BuildTask(CoreTaskBuilder builder)
        {
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;
            return builder;
        }

        protected virtual void CreateDataSource()
        {
            MuriHubDataSource dataSource = new MuriHubDataSource();
            // The fixed trial list and timing come from the provider's task config. The JSON comes
            // from the view elements' asset set and is read inside Configure.
            dataSource.Configure(new MuriHubDataSourceConfig
            {
                datasetSourceAssetSet = (ViewElements as MuriHubTaskControllerViewElements).datasetSourceAssetSet,
                timingConfig = _taskConfig.TimingConfig as MuriHubTimingConfig,
                fixedTrials = _taskConfig.fixedTrials
            });
            DataSource = dataSource;
        }

        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            return CoreTP.CoreTPCloneUtil.CtpShallowClone(taskConfg);
        }
    }
}

/*
 * Builds the MART task list from a MARTTaskConfig. BuildTasks creates a data source from the
 * config's track and trial inputs, then builds exactly one task, using the tutorial builder when
 * TutorialMode is set and the normal builder otherwise. Each builder gets the shared data source
 * and view elements, a clone of the config and a null BuilderConfig.
 */
using System.Collections.Generic;
using UnityEngine;
using TaskPattern;

namespace SOM.MART
{
    public class MARTTaskProvider
    {
        public MARTTaskConfig TaskConfig { get; set; }
        public MARTTaskControllerViewElements ViewElements { get; set; }
        public MARTTaskDataSource DataSource { get; set; }

        // Built tasks, ready to use
        public List<ITask> Tasks { get; protected set; }
        /// <summary>
        /// Zero until BuildTasks has created the list.
        /// </summary>
        public int Count => Tasks?.Count ?? 0;

        public virtual void BuildTasks()
        {
            // Each call replaces the list, so tasks from an earlier call are dropped.
            Tasks = new List<ITask>();

            CreateDataSource();

            if (TaskConfig.TutorialMode) {
                BuildTask(new MARTTutorialTaskBuilder());
            } else {
                BuildTask(new MARTTaskBuilder());
            }
        }
        
        protected void BuildTask(MARTTaskBuilder builder)
        {
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }

        private MARTTaskBuilder ConfigureBuilder(MARTTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            // The builder writes its loaded dataset into the config object it receives.
            builder.TaskConfig = ShallowCloneConfig(TaskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;
            return builder;
        }

        protected virtual void CreateDataSource()
        {
            var dataSource = new MARTTaskDataSource();
            dataSource.Configure(new MARTTaskDataSourceConfig()
            {
                TracksAssetBundle = TaskConfig.TracksAssetBundle,
                TracksManifestJson = TaskConfig.TracksManifestJson,
                TrialDefinitionsJson = TaskConfig.TrialDefinitionsJson,
                Trials = TaskConfig.Trials
            });
            DataSource = dataSource;
        }
        
        private MARTTaskConfig ShallowCloneConfig(MARTTaskConfig taskConfig)
        {
            // A shallow clone is fine for now.
            return EFMat.EFMatCloneUtil.ShallowClone(taskConfig);
        }
    }
}

/*
 * Builds the ordered list of UFOV tasks for one controller run. BuildTasks first creates a shared
 * data source from TaskConfig, then runs builders for the enabled stages. Each builder gets the
 * shared data source and view elements and its own shallow copy of the config, and appends its
 * task. TaskConfig and ViewElements must be set before BuildTasks is called. The order in the list
 * follows the order of the build calls: practice, then remedial, then assessment.
 */
using Algorithm.ValueSource;
using System.Collections.Generic;
using UnityEngine;

namespace Ufov
{
    /// <summary>
    /// Builds the UFOV tasks.
    /// </summary>
    public class UfovTasks : EFMat.IEFMatTasksBuilder
    {
        #region Properties - Public
        public List<TaskPattern.ITask> Tasks
        {
            get { return _tasks; }
        }

        /// <summary>
        /// Reports 0 before BuildTasks has run, instead of throwing on the null list.
        /// </summary>
        public int Count
        {
            get
            {
                if (_tasks != null)
                    return _tasks.Count;
                return 0;
            }
        }

        public UfovTaskConfig TaskConfig { get; set; }
        /// <summary>
        /// The getter is protected, so outside code can assign the view elements but cannot read
        /// them back.
        /// </summary>
        public UfovTaskControllerViewElements ViewElements { protected get; set; }
        public UfovDataSource DataSource { get; set; }
        #endregion

        #region Members - Private
        private List<TaskPattern.ITask> _tasks;
        #endregion

        public void BuildTasks()
        {
            // A fresh list is made on each call, so rebuilding drops tasks from any earlier build.
            _tasks = new List<TaskPattern.ITask>();

            // The data source must exist before any builder is made, because every builder is
            // handed the DataSource property.
            CreateDataSource();

            // A task-only mode builds just the chosen stages and returns; the enablePractice and
            // enableRemedial flags are ignored in that case.
            if (TaskConfig.taskOnlyType != UfovTaskConfig.TaskOnlyType.None)
            {
                if (TaskConfig.taskOnlyType == UfovTaskConfig.TaskOnlyType.Practice)
                    BuildPracticeOnly();
                else if (TaskConfig.taskOnlyType == UfovTaskConfig.TaskOnlyType.PracticeAndRemedial)
                    BuildPracticeAndRemedialOnly();
                else if (TaskConfig.taskOnlyType == UfovTaskConfig.TaskOnlyType.Assessment)
                    BuildAssessment();
                return;
            }

            // In normal mode, practice and remedial are controlled by separate flags here, and the
            // assessment is always added last.
            if(TaskConfig.enablePractice)
            {
                BuildPracticeOnly();
            }
            if(TaskConfig.enableRemedial)
            {
                BuildRemedial();
            }
            BuildAssessment();
        }

        private void BuildPracticeOnly()
        {
            // Each builder gets its own shallow clone because the builders write dataSource and
            // dataset onto the config; nested objects such as sizingConfig stay shared.
            UfovPracticeOnlyTaskBuilder practiceOnlyBuilder = new UfovPracticeOnlyTaskBuilder
            {
                DataSource = DataSource,
                TaskConfig = ShallowCloneConfig(TaskConfig),
                ViewElements = ViewElements,
                BuilderConfig = null
            };
            Tasks.Add(practiceOnlyBuilder.BuildTask());
        }

        private void BuildRemedial()
        {
            UfovRemedialTaskBuilder remedialBuilder = new UfovRemedialTaskBuilder
            {
                DataSource = DataSource,
                TaskConfig = ShallowCloneConfig(TaskConfig),
                ViewElements = ViewElements,
                BuilderConfig = null
            };
            Tasks.Add(remedialBuilder.BuildTask());
        }

        private void BuildPracticeAndRemedialOnly()
        {
            UfovPracticeOnlyTaskBuilder practiceOnlyBuilder = new UfovPracticeOnlyTaskBuilder
            {
                DataSource = DataSource,
                TaskConfig = ShallowCloneConfig(TaskConfig),
                ViewElements = ViewElements,
                BuilderConfig = null
            };
            Tasks.Add(practiceOnlyBuilder.BuildTask());

            UfovRemedialTaskBuilder remedialTaskBuilder = new UfovRemedialTaskBuilder
            {
                DataSource = DataSource,
                TaskConfig = ShallowCloneConfig(TaskConfig),
                ViewElements = ViewElements,
                BuilderConfig = null
            };
            Tasks.Add(remedialTaskBuilder.BuildTask());
        }

        private void BuildAssessment()
        {
            UfovAssessmentTaskBuilder taskBuilder = new UfovAssessmentTaskBuilder
            {
                DataSource = DataSource,
                TaskConfig = ShallowCloneConfig(TaskConfig),
                ViewElements = ViewElements,
                BuilderConfig = null
            };
            Tasks.Add(taskBuilder.BuildTask());
        }

        protected virtual void CreateDataSource()
        {
            UfovDataSource dataSourc = new UfovDataSource();
            // Spoke count and focus names are fixed here rather than taken from the task config;
            // the stage flags and difficulty settings are copied from it.
            dataSourc.Configure(new UfovDataSourceConfig
            {
                enablePractice = TaskConfig.enablePractice,
                enableRemedial = TaskConfig.enableRemedial,
                difficultyAlgorithm = TaskConfig.difficultyAlgorithm,
                difficultyAlgorithmAdditionalTermination = TaskConfig.difficultyAlgorithmAdditionalTermination,
                presentationDuration = TaskConfig.presentationDuration,
                numSpokes = 8,
                foci = new string[] { "long", "short" },
                taskOnlyType = TaskConfig.taskOnlyType
            });
            DataSource = dataSourc;
        }

        protected virtual UfovTaskConfig ShallowCloneConfig(UfovTaskConfig taskConfg)
        {
            return EFMat.EFMatCloneUtil.ShallowClone(taskConfg);
        }
    }
}

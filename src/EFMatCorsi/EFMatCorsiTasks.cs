/*
 * Builds the ordered list of Corsi tasks for one run from an EFMatCorsiTaskConfig and view
 * elements. BuildTasks first creates one shared EFMatCorsiDataSource, then adds one task per
 * enabled stage. Each task comes from a new builder that gets the shared data source and view
 * elements plus its own ShallowCloneConfig result. TaskConfig and ViewElements must be set before
 * BuildTasks, because the data source reads both. Some of the built tasks are also exposed through
 * the AssessmentTask and TaskOnlyTask properties.
 */
using System.Collections.Generic;
using System.Linq;
using EFMat;
using UnityEngine;

namespace EFMatCorsi
{
    public class EFMatCorsiTasks : IEFMatTasksBuilder
    {
        /// <summary>
        /// Null until BuildTasks runs; each call replaces it with a new list, so Tasks and Count
        /// reflect only the latest build.
        /// </summary>
        private List<TaskPattern.ITask> _tasks;

        #region Public Properties

        public EFMatCorsiTaskConfig TaskConfig { get; set; }
        public EFMatCorsiTaskControllerViewElements ViewElements { protected get; set; }

        public EFMatCorsiTask PracticeTask { get; private set; }
        public EFMatCorsiTask RemedialTask { get; private set; }
        public EFMatCorsiTask AssessmentTask { get; private set; }
        public EFMatCorsiTask TaskOnlyTask { get; private set; }

        public List<TaskPattern.ITask> Tasks => _tasks;
        
        /// <summary>
        /// Reports 0 instead of throwing before BuildTasks has created the list.
        /// </summary>
        public int Count => _tasks?.Count ?? 0;
        public EFMatCorsiDataSource DataSource { get; set; }
        #endregion

        /// <summary>
        /// Example: enableNewTutorial true, taskOnlyType Exclude, enableTutorial false, and
        /// enablePractice and enableRemedial true give Tasks = new tutorial, practice, remedial,
        /// Count 3, with AssessmentTask set to the remedial task.
        /// </summary>
        public void BuildTasks()
        {
            _tasks = new List<TaskPattern.ITask>();

            // Runs before any builder is created, because every builder below is handed this
            // DataSource.
            CreateDataSource();

            // The new tutorial is added ahead of everything else, in the task-only modes as well.
            if(TaskConfig.enableNewTutorial)
            {
                BuildNewTutorial();
            }

            if (TaskConfig.taskOnlyType != EFMatCorsiTaskConfig.TaskOnlyType.Exclude)
            {
                if (TaskConfig.taskOnlyType == EFMatCorsiTaskConfig.TaskOnlyType.Practice)
                {
                    BuildPracticeOnly();
                }
                else if(TaskConfig.taskOnlyType == EFMatCorsiTaskConfig.TaskOnlyType.PracticeAndRemedial)
                {
                    BuildPracticeAndRemedialOnly();
                }else if(TaskConfig.taskOnlyType == EFMatCorsiTaskConfig.TaskOnlyType.Assessment)
                { 
                    BuildTaskOnly();
                }

                // Task-only modes stop here, so enableTutorial, enablePractice and enableRemedial
                // are not consulted; a task-only value other than the three handled adds nothing
                // further.
                return;
            }

            if (TaskConfig.enableTutorial)
            {
                BuildTutorial();
            }

            if (TaskConfig.enablePractice)
            {
                BuildPractice();
                
                // Remedial is nested under practice, so it is built only when practice is enabled
                // too.
                if (TaskConfig.enableRemedial)
                {
                    BuildRemedial();
                }
            }            
        }

        private void BuildPracticeOnly()
        {            
            _tasks.Add(new EFMatCorsiPracticeOnlyTaskBuilder()
            {
                DataSource = DataSource,
                TaskConfig = ShallowCloneConfig(TaskConfig),
                ViewElements = ViewElements,
                BuilderConfig = null,
            }.BuildTask());
            // LastTask reads the task just added, so this must follow the Add; the `as` cast
            // leaves the property null if the built task is not an EFMatCorsiTask.
            AssessmentTask = LastTask();
        }

        private void BuildPracticeAndRemedialOnly()
        {
            _tasks.Add(new EFMatCorsiPracticeOnlyTaskBuilder()
            {
                DataSource = DataSource,
                TaskConfig = ShallowCloneConfig(TaskConfig),
                ViewElements = ViewElements,
                BuilderConfig = null,
            }.BuildTask());
            AssessmentTask = LastTask();

            _tasks.Add(new EFMatCorsiRemedialOnlyTaskBuilder()
            {
                DataSource = DataSource,
                TaskConfig = ShallowCloneConfig(TaskConfig),
                ViewElements = ViewElements,
                BuilderConfig = null,
            }.BuildTask());
            // Overwrites the value set after the practice task, so AssessmentTask ends up holding
            // the remedial task.
            AssessmentTask = LastTask();
        }

        private void BuildTaskOnly()
        {
            _tasks.Add(new EFMatCorsiTaskOnlyTaskBuilder()
            {
                DataSource = DataSource,
                TaskConfig = ShallowCloneConfig(TaskConfig),
                ViewElements = ViewElements,
                BuilderConfig = null,

            }.BuildTask());
            // Only this path sets TaskOnlyTask.
            TaskOnlyTask = LastTask();
        }

        private void BuildSplash()
        {            
            _tasks.Add(new EFMatCorsiSplashTaskBuilder()
            {
                DataSource = DataSource,
                TaskConfig = ShallowCloneConfig(TaskConfig),
                ViewElements = ViewElements,
                BuilderConfig = null,
            }.BuildTask());
        }

        private void BuildTutorial()
        {            
            _tasks.Add(new EFMatCorsiTutorialTaskBuilder()
            {
                DataSource = DataSource,
                TaskConfig = ShallowCloneConfig(TaskConfig),
                ViewElements = ViewElements,
                BuilderConfig = null,
            }.BuildTask());
        }

        private void BuildNewTutorial()
        {
            _tasks.Add(new EFMatCorsiNewTutorialTaskBuilder
            {
                DataSource = DataSource,
                TaskConfig = ShallowCloneConfig(TaskConfig),
                ViewElements = ViewElements,
                BuilderConfig = null,

            }.BuildTask());
        }

        private void BuildPractice()
        {            
            _tasks.Add(new EFMatCorsiPracticeTaskBuilder()
            {
                DataSource = DataSource,
                TaskConfig = ShallowCloneConfig(TaskConfig),
                ViewElements = ViewElements,
                BuilderConfig = null,
            }.BuildTask());
            AssessmentTask = LastTask();
        }

        private void BuildRemedial()
        {
            _tasks.Add(new EFMatCorsiRemedialTaskBuilder()
            {
                DataSource = DataSource,
                TaskConfig = ShallowCloneConfig(TaskConfig),
                ViewElements = ViewElements,
                BuilderConfig = null,
            }.BuildTask());
            AssessmentTask = LastTask();
        }

        private void BuildAssessment()
        {            
            _tasks.Add(new EFMatCorsiAssessmentTaskBuilder()
            {
                DataSource = DataSource,
                TaskConfig = ShallowCloneConfig(TaskConfig),
                ViewElements = ViewElements,
                BuilderConfig = null,
            }.BuildTask());
        }

        /// <summary>
        /// Last throws on an empty list; every call here comes right after an Add.
        /// </summary>
        private EFMatCorsiTask LastTask()
        {
            return _tasks.Last() as EFMatCorsiTask;
        }

        protected void CreateDataSource()
        {
            var dataSource = new EFMatCorsiDataSource();
            // The dataset config always uses SmallGopher as its StimType, while
            // TaskConfig.stimType is passed separately at the outer level; stimulusSets are read
            // from ViewElements, which therefore must not be null.
            dataSource.Configure(new EFMatCorsiDataSourceConfig()
            {
                taskOnlyType = TaskConfig.taskOnlyType,
                corsiDatasetConfig = new EFMatCorsiDatasetConfig
                {
                    DifficultyAlgorithm = TaskConfig.difficultyAlgorithm,
                    SequenceType = TaskConfig.sequencesType,
                    StimType = EFMatCorsiDatasetItem.StimType.SmallGopher,
                },
                enableNewTutorial = TaskConfig.enableNewTutorial,
                enableTutorial = TaskConfig.enableTutorial,
                enablePractice = TaskConfig.enablePractice,
                enableRemedial = TaskConfig.enableRemedial,
                fixedPracticeTrials = TaskConfig.fixedPracticeTrials,
                fixedRemedialTrials = TaskConfig.fixedRemedialTrials,
                stimulusSets = ViewElements.stimulusSets,
                stimType = TaskConfig.stimType,
            });
            DataSource = dataSource;
        }

        /// <summary>
        /// Called once per builder, so every builder gets its own result; overriding it changes the
        /// config that all builders receive.
        /// </summary>
        protected virtual EFMatCorsiTaskConfig ShallowCloneConfig(EFMatCorsiTaskConfig taskConfig)
        {
            return EFMat.EFMatCloneUtil.ShallowClone(taskConfig);
        }
    }
}

/*
 * Builds the list of tasks to run. It first creates one DmccAxCptDataSource from the task config
 * and view elements, then picks builders by config flags: enableNewTutorial wins over taskOnly,
 * which wins over the ordered series of tutorial, practice, tutorial2, practice2 and assessment,
 * each added only when its flag is set. Every builder gets the same data source and view elements,
 * plus a task config from ShallowCloneConfig.
 */
using System.Collections.Generic;
using NewMuri.Core;
using TaskPattern;


namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt tasks provider class.
    /// </summary>
    public class DmccAxCptTasksProvider : CoreTasksProvider
    {
        /// <summary>
        /// The task config.
        /// </summary>
        DmccAxCptTaskConfig _taskConfig => TaskConfig as DmccAxCptTaskConfig;


        public override void BuildTasks()
        {
            // Starts a new list on each call, so calling this again replaces rather than appends
            // the tasks.
            _tasks = new List<ITask>();
            
            // The data source has to exist before any builder runs, because builders read their
            // datasets from it inside BuildTask.
            CreateDataSource();
            
            if (_taskConfig.enableNewTutorial)
            {
                BuildNewTutorial();
            }
            else if (_taskConfig.taskOnly)
            {
                BuildTaskOnly();
            }
            else
            {
                // These flags are checked independently, and the order of these lines is the order
                // the tasks run in; all five set gives five tasks.
                if (_taskConfig.enableTutorial) BuildTutorial();
                if (_taskConfig.enablePractice) BuildPractice();
                if (_taskConfig.enableTutorial2) BuildTutorial2();
                if (_taskConfig.enablePractice2) BuildPractice2();
                if (_taskConfig.enableAssessment) BuildAssessment();
            }
            
        }
    
        /// <summary>
        /// Set by CreateDataSource and passed to every builder in ConfigureBuilder.
        /// </summary>
        public DmccAxCptDataSource DataSource { get; set; }

        private void BuildTaskOnly()
        {
            BuildTask(new DmccAxCptTaskOnlyTaskBuilder());
        }
        
        private void BuildTutorial()
        {
            BuildTask(new DmccAxCptTutorialTaskBuilder());
        }

        private void BuildTutorial2()
        {
            BuildTask(new DmccAxCptTutorial2TaskBuilder());
        }

        private void BuildPractice()
        {
            BuildTask(new DmccAxCptPracticeTaskBuilder());
        }
    
        private void BuildPractice2()
        {
            BuildTask(new DmccAxCptPractice2TaskBuilder());
        }
        
        private void BuildRemedial()
        {
            BuildTask(new DmccAxCptRemedialTaskBuilder());
        }
    
        private void BuildRemedial2()
        {
            BuildTask(new DmccAxCptRemedial2TaskBuilder());
        }
    
        /// <summary>
        /// The assessment step uses the task-only builder, so it runs the "default" dataset without
        /// a tros.
        /// </summary>
        private void BuildAssessment()
        {
            BuildTask(new DmccAxCptTaskOnlyTaskBuilder());
        }
        
        private void BuildNewTutorial()
        {
            BuildTask(new DmccAxCptNewTutorialTaskBuilder());
        }
        
        private void BuildTask(CoreTaskBuilder builder)
        {
            // Configuration must come before BuildTask, because builders read DataSource,
            // TaskConfig and ViewElements while building.
            Tasks.Add(ConfigureBuilder(builder).BuildTask());
        }
        
        /// <summary>
        /// Configures the builder.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            // Each builder gets its own config from ShallowCloneConfig, and the assessment
            // builders write the dataset and stimulus set into that config.
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;
            return builder;
        }
        
        /// <summary>
        /// Creates the data source.
        /// </summary>
        protected virtual void CreateDataSource()
        {
            // The view elements must be DmccAxCptTaskControllerViewElements, or the "as" cast
            // gives null and reading datasetSourceAssetSet throws. TimingConfig uses a direct
            // cast, which throws if it is another type.
            var dataSource = new DmccAxCptDataSource();
            var dataSourceConfig = new DmccAxCptDataSourceConfig()
            {
                datasetId = _taskConfig.datasetId,
                trialJsonFile = _taskConfig.trialJsonFile,
                datasetSourceAssetSet = (ViewElements as DmccAxCptTaskControllerViewElements).datasetSourceAssetSet,
                timingConfig = (DmccAxCptTimingConfig)_taskConfig.TimingConfig,
                
                fixedTrials = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                fixedPractice2Trials = _taskConfig.fixedPracticeTrials2

            };
            // Configure loads the JSON and builds every dataset immediately, so loading failures
            // show up here rather than inside the builders.
            dataSource.Configure(dataSourceConfig);
            
            DataSource = dataSource;
        }
        
        /// <summary>
        /// Shallows the clone config.
        /// </summary>
        /// <param name="taskConfg">The task confg.</param>
        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            // Virtual so a subclass can change how configs are copied for each builder.
            return CoreTP.CoreTPCloneUtil.CtpShallowClone(taskConfg);
        }
        
    }
}

/*
 * Builds the ordered list of tasks that make up a run. BuildTasks first creates one
 * DmccAxCptDataSource from the task config and view elements. Depending on config flags, it then
 * adds either a single task-only task or a sequence of tutorial, practice, second tutorial, second
 * practice and assessment tasks. ConfigureBuilder gives each builder the shared data source, the
 * view elements and the config returned by ShallowCloneConfig. The builder classes below differ in
 * which dataset key UseDataset returns, which task and views they create, and which tutorial keys
 * their tros config lists.
 */
using System.Collections.Generic;
using CoreTP;
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;
using NewDmccAxCpt;

namespace DmccAxCpt{
    public class DmccAxCptTasksProvider : CoreTasksProvider
    {
        private DmccAxCptTaskConfig _taskConfig => TaskConfig as DmccAxCptTaskConfig;
        

        public DmccAxCptDataSource DataSource { get; set; }
        public override void BuildTasks()
        {
            // Starts a new, empty task list on each call.
            _tasks = new List<ITask>();

            // The data source must exist before any builder is configured, because
            // ConfigureBuilder passes it on.
            CreateDataSource();
            
            // taskOnly overrides every other flag: only the task-only task is built.
            if (_taskConfig.taskOnly){
                BuildTaskOnly();
                return;
            }
            
            // These checks run in the order tasks are added. With all flags true, the list is
            // tutorial, practice, tutorial2, practice2, then assessment.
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

            // The assessment task is added whatever the enable flags say.
            BuildAssessment();
        }
        
        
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

        private void BuildAssessment()
        {
            BuildTask(new DmccAxCptAssessmentTaskBuilder());
        }



        /// <summary>
        /// Builds one task and appends it, so list order follows call order in BuildTasks.
        /// </summary>
        private void BuildTask(CoreTaskBuilder builder)
        {
            Tasks.Add(
                ConfigureBuilder(builder).BuildTask()
            );
        }


        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;
            // Each builder gets the result of ShallowCloneConfig instead of this provider's own
            // config object. This matters because the assessment builder and its subclasses assign
            // dataSource, dataset and stimulusSet onto the config they hold.
            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;

            return builder;
        }

        
        /// <summary>
        /// Maps task-config fields onto the data source config; fixedPracticeTrials2 feeds
        /// fixedPractice2Trials. The ViewElements and TimingConfig casts throw InvalidCastException
        /// when those objects are of other types.
        /// </summary>
        protected virtual void CreateDataSource()
        {
            var dataSource = new DmccAxCptDataSource();
            dataSource.Configure(
                new DmccAxCptDataSourceConfig()
                {
                    datasetId = _taskConfig.datasetId,
                    trialJsonFile = _taskConfig.trialJsonFile,
                    
                    datasetSourceAssetSet = ((DmccAxCptTaskControllerViewElements)ViewElements).datasetSourceAssetSet,
                    timingConfig = (DmccAxCptTimingConfig)_taskConfig.TimingConfig,
                    
                    fixedTrials = _taskConfig.fixedTrials,
                    fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                    fixedPractice2Trials = _taskConfig.fixedPracticeTrials2,
                });
            
            // Stored only after Configure has parsed the JSON and built all datasets.
            DataSource = dataSource;
        }


        
        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg)
        {
            return  CoreTPCloneUtil.CtpShallowClone(taskConfg);
        }
    }
    
    
    
    
    // BUILDERS
    public class DmccAxCptAssessmentTaskBuilder : DmccAxCptBaseTaskBuilder
    {

        /// <summary>
        /// Common build path for every builder below. After the base setup, it stores the data
        /// source and the dataset chosen by the virtual UseDataset on this builder's config, takes
        /// the first stimulus set, and passes the dataset to the item configurator config. Because
        /// subclasses override UseDataset, this one method serves every dataset key.
        /// </summary>
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var baseBuilder = base.BaseBuilder();


            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            _taskConfig.stimulusSet = ((DmccAxCptTaskControllerViewElements)_viewElements).stimulusSets[0];
            baseBuilder.SetTaskConfig(_taskConfig);            
            
            string stimTypeKey = "";
            baseBuilder.SetItemConfigurator(
              ItemConfiguratorWithKey(stimTypeKey)
            );
            baseBuilder.SetItemConfiguratorConfig(
              ItemConfiguratorConfig(_taskConfig.dataset)
            );
            
            return baseBuilder;
        }


        /// <summary>
        /// The main dataset, which DmccAxCptDataSource stores under the configured datasetId.
        /// </summary>
        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey(_taskConfig.datasetId);
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        /// <summary>
        /// Configures MuriTutorialTros with the single key "task".
        /// </summary>
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new string[] { "task" }
            };
        }
    }

    /// <summary>
    /// Second practice task: reuses the assessment build path with the practice2 dataset, then
    /// replaces the algorithm config and the task view config.
    /// </summary>
    public class DmccAxCptPractice2TaskBuilder : DmccAxCptAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var baseBuilder = base.BaseBuilder();

            // Reads the dataset already set by base.BaseBuilder, so the sequence length matches
            // the practice2 trial count. For example, a fixed list "0,1,2" with at least three
            // loaded items gives 3.
            var trialCount = _taskConfig.dataset.Trials.Count;
            baseBuilder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(trialCount));
            baseBuilder.SetTaskViewConfig(UseTaskViewConfig(false));

            return baseBuilder;
        }

        protected override GeneralTask UseTask()
        {
            return new DmccAxCptPractice2Task();
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice2");
        }



        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new string[] { "practice" }
            };
        }
    }
    
    
    /// <summary>
    /// First practice task, built like the second one but from the practice dataset.
    /// </summary>
    public class DmccAxCptPracticeTaskBuilder : DmccAxCptAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var baseBuilder = base.BaseBuilder();

            var trialCount = _taskConfig.dataset.Trials.Count;
            baseBuilder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(trialCount));
            baseBuilder.SetTaskViewConfig(UseTaskViewConfig(false));

            return baseBuilder;
        }

        protected override GeneralTask UseTask()
        {
            return new DmccAxCptPracticeTask();
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }



        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new string[] { "practice" }
            };
        }
    }
    
    
    /// <summary>
    /// Inherits the practice build path, including the sequence algorithm sized to the dataset. It
    /// uses the remedial2 dataset, which holds the same items as practice2, and the "remedial"
    /// tutorial key.
    /// </summary>
    public class DmccAxCptRemedial2TaskBuilder : DmccAxCptPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new DmccAxCptRemedial2Task();
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial2");
        }



        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new string[] { "remedial" }
            };
        }
    }
    
    
    /// <summary>
    /// Inherits the practice build path, using the remedial dataset, which holds the same items as
    /// practice, and the "remedial" tutorial key.
    /// </summary>
    public class DmccAxCptRemedialTaskBuilder : DmccAxCptPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new DmccAxCptRemedialTask();
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }



        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new string[] { "remedial" }
            };
        }
    }



    /// <summary>
    /// Builds from the main dataset like the assessment, but returns null for both tros hooks where
    /// the assessment builder supplies a MuriTutorialTros keyed "task".
    /// </summary>
    public class DmccAxCptTaskOnlyTaskBuilder : DmccAxCptAssessmentTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new DmccAxCptTaskOnlyTask();
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey(_taskConfig.datasetId);
        }


        
        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return null;
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return null;
        }
    }
    
    
    /// <summary>
    /// Builds a tutorial step from the empty tutorial dataset, using tutorial task and view classes
    /// and a tros config listing one tutorial key.
    /// </summary>
    public class DmccAxCptTutorial2TaskBuilder : DmccAxCptAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder();
        }

        protected override GeneralTask UseTask()
        {
            return new MuriTutorialTask();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new MuriTutorialStimulusView();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new MuriTutorialResponseView();
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new string[] { "ax-cpt-reactive-01" }
            };
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            // The tutorial dataset has zero trials, so the item configurator finds no trial at any
            // index.
            return dataSource.DatasetWithKey("tutorial");
        }
    }
    
    
    /// <summary>
    /// Same as the second tutorial builder, but its tros config lists six tutorial keys in the
    /// order given.
    /// </summary>
    public class DmccAxCptTutorialTaskBuilder : DmccAxCptAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder();
        }

        protected override GeneralTask UseTask()
        {
            return new MuriTutorialTask();
        }

        protected override GeneralTaskView UseStimulusView()
        {
            return new MuriTutorialStimulusView();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new MuriTutorialResponseView();
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new string[] {
                    "ax-cpt-baseline-proactive-01",
                    "ax-cpt-baseline-proactive-02",
                    "ax-cpt-baseline-proactive-03",
                    "ax-cpt-baseline-proactive-04",
                    "ax-cpt-baseline-proactive-05",
                    "ax-cpt-baseline-proactive-06"   
                }
            };
        }

        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("tutorial");
        }
    }
}

/*
 * Defines the builders for the task stages. The assessment builder fills its copy of the task
 * config with the data source, a dataset chosen by the overridable UseDataset and the first
 * stimulus set. It then installs the item configurator and its config. The tutorial, practice,
 * remedial and task-only builders derive from it and swap the task, views, dataset key and the
 * tros object with its tutorial keys. The practice and remedial builders also size a sequence
 * algorithm to their trial count. Each BaseBuilder runs its parent's first, so these steps stack
 * in order.
 */
using Cysharp.Threading.Tasks;
using NewMuriHub;
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;
using CoreTP;
using NewMuriMulti;

namespace MuriMulti
{
    /// <summary>
    /// Used directly for the main assessment and as the parent of every other builder here, so its
    /// BaseBuilder steps run for all of them.
    /// </summary>
    public class MuriMultiAssessmentTaskBuilder : MuriMultiBaseTaskBuilder
    {

        public MuriMultiAssessmentTaskBuilder()
        {
        }

        // BASE BUILDER - CoreGeneralTaskBuilder
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            // Runs MuriMultiBaseTaskBuilder.BaseBuilder first, which adds the infinite sequence
            // algorithm.
            var builder = base.BaseBuilder();
            // These writes go to this builder's own shallow copy of the task config, so other
            // builders' fields are unaffected.
            _taskConfig.dataSource = _dataSource;
            // UseDataset is virtual, so each subclass picks its own dataset key at this step.
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // Requires ViewElements to be a MuriMultiTaskControllerViewElements with at least one
            // stimulus set, and only the first set is used. This assignment must precede
            // ItemConfiguratorConfig, which copies stimulusSet.
            _taskConfig.stimulusSet = ((MuriMultiTaskControllerViewElements)_viewElements).stimulusSets[0];
            builder.SetTaskConfig(_taskConfig);
            // The key is empty; the base ItemConfiguratorWithKey ignores it and returns a new
            // configurator.
            string stimTypeKey = "";
            builder.SetItemConfigurator(ItemConfiguratorWithKey(stimTypeKey));
            // Reads the dataset and stimulus set assigned above, so it must stay after those
            // assignments.
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));

            
            return builder;
        }

        protected override MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
        {
            // Uses datasetId, the same key under which the data source registers the main dataset.
            return dataSource.DatasetWithKey(_taskConfig.datasetId);
        }

        protected override ICoreTaskTros UseCoreTaskTros() {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {            
            
            // The assessment stage uses the single tutorial key "task".
            var config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = new string[] {
                "task"
            };
            return config;
        }
    }

    /// <summary>
    /// Tutorial stage: replaces the task and both views with tutorial versions and reads the
    /// "tutorial" dataset, which the data source creates with zero trials.
    /// </summary>
    public class MuriMultiTutorialTaskBuilder : MuriMultiAssessmentTaskBuilder
    {
        /// <summary>
        /// Adds no steps beyond the assessment builder's.
        /// </summary>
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

         protected override ICoreTaskTros UseCoreTaskTros() {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {            
            
            var config = new MuriTutorialsTrosConfig();
            // Six tutorial keys, stored in this order.
            config.tutorialKeys = new string[] {
                "ax-cpt-baseline-proactive-01",
                "ax-cpt-baseline-proactive-02",
                "ax-cpt-baseline-proactive-03",
                "ax-cpt-baseline-proactive-04",
                "ax-cpt-baseline-proactive-05",
                "ax-cpt-baseline-proactive-06",
            };
            return config;
        }

        protected override MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
        {
            return dataSource.DatasetWithKey("tutorial");
        }
    }

    /// <summary>
    /// Second tutorial stage: same task, views and dataset as the first tutorial, but with one
    /// tutorial key.
    /// </summary>
    public class MuriMultiTutorial2TaskBuilder : MuriMultiAssessmentTaskBuilder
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
            return  new MuriTutorialStimulusView();
        }

        protected override GeneralTaskResponseView UseResponseView() 
        {
            return  new MuriTutorialResponseView();
        }

        protected override ICoreTaskTros UseCoreTaskTros() {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {            
            
            var config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = new string[] {
                "ax-cpt-reactive-01"
            };

            return config;
        }

        protected override MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
        {
            return dataSource.DatasetWithKey("tutorial");
        }
    }

    /// <summary>
    /// Practice stage: reads the "practice" dataset and, unlike the assessment, sets a sequence
    /// algorithm config sized by trial count and a task view config.
    /// </summary>
    public class MuriMultiPracticeTaskBuilder : MuriMultiAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            // The count after fixed-trial filtering: fixedPracticeTrials "0,2,5" over a loader
            // with six items gives 3.
            int length = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(length));
            // With no argument, UseTaskViewConfig sets includeProgess to false.
            builder.SetTaskViewConfig(UseTaskViewConfig());
            return builder;
        }
 
 
        protected override GeneralTask UseTask()
        {
            return new MuriMultiPracticeTask();
        }
         

        protected override MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }

        protected override ICoreTaskTros UseCoreTaskTros() {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {            
            var config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = new string[] {
                "practice",
                
            }; 
            return config;
        }
    }

    /// <summary>
    /// Same steps as the practice builder, with its own task type and the "practice2" dataset.
    /// </summary>
    public class MuriMultiPractice2TaskBuilder : MuriMultiAssessmentTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            int length = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(length));
            builder.SetTaskViewConfig(UseTaskViewConfig());
            return builder;
        }
 
 
        protected override GeneralTask UseTask()
        {
            return new MuriMultiPractice2Task();
        }
         

        protected override MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice2");
        }

        protected override ICoreTaskTros UseCoreTaskTros() {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {            
            var config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = new string[] {
                "practice",
                
            }; 
            return config;
        }
    }

    /// <summary>
    /// Inherits the practice builder's BaseBuilder, so its algorithm is also sized to its dataset's
    /// trial count. Only the task, dataset key and tutorial key change.
    /// </summary>
    public class MuriMultiRemedialTaskBuilder : MuriMultiPracticeTaskBuilder {

        protected override GeneralTask UseTask()
        {
            return new MuriMultiRemedialTask();
        }

        protected override MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }

        protected override ICoreTaskTros UseCoreTaskTros() {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {            
            
            var config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = new string[] {
                "remedial",
                
            }; 
            return config;
        }
    }

    /// <summary>
    /// Same as the remedial builder, with its own task type and the "remedial2" dataset key.
    /// </summary>
    public class MuriMultiRemedial2TaskBuilder : MuriMultiPracticeTaskBuilder {

        protected override GeneralTask UseTask()
        {
            return new MuriMultiRemedial2Task();
        }

        protected override MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial2");
        }

        protected override ICoreTaskTros UseCoreTaskTros() {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {            
            
            var config = new MuriTutorialsTrosConfig();
            config.tutorialKeys = new string[] {
                "remedial",
                
            }; 
            return config;
        }
    }

    /// <summary>
    /// Runs the assessment steps on the datasetId dataset with its own task type, and supplies no
    /// tros object or config.
    /// </summary>
    public class MuriMultiTaskOnlyTaskBuilder : MuriMultiAssessmentTaskBuilder {

        protected override GeneralTask UseTask()
        {
            return new MuriMultiTaskOnlyTask();
        }
        protected override MuriMultiDataset UseDataset(MuriMultiDataSource dataSource)
        {
            return dataSource.DatasetWithKey(_taskConfig.datasetId);
        }

        protected override ICoreTaskTros UseCoreTaskTros() {
            return null;
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() {            
            return null;
        }
    }
}

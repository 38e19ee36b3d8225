/*
 * Defines the DalbeVia task builders for the assessment, practice, remedial, task-only and
 * tutorial stages, each overriding a few factory hooks of DalbeViaBaseTaskBuilder. The assessment
 * builder fills the task config with the data source, the dataset returned by UseDataset and the
 * first stimulus set, then wires the item configurator. Because BaseBuilder calls the virtual
 * UseDataset, each subclass's dataset key decides which dataset lands in the config. Practice and
 * remedial also add a simple sequence algorithm config sized to their dataset's trial count.
 */
using TaskPattern;
using UnityEngine;

using JalvotiaTutorialTros = NewMuri.MuriTutorialTros;

using JalvotiaTutorialsTrosConfig = NewMuri.MuriTutorialsTrosConfig;

using JalvotiaTutorialTask = NewMuri.MuriTutorialTask;

using JalvotiaTutorialStimulusView = NewMuri.MuriTutorialStimulusView;

using JalvotiaTutorialResponseView = NewMuri.MuriTutorialResponseView;
using NewMuri.Core;
using CoreTP;
using NewMuri;

namespace DalbeVia
{
    public class DalbeViaAssessmentTaskBuilder : DalbeViaBaseTaskBuilder
    {
        // Task Builder Overrides
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();

            _taskConfig.dataSource = _dataSource;
            // UseDataset is virtual, so a subclass's override runs here; for an absent key
            // DatasetWithKey logs an error and returns null, and the config's dataset stays null.
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // Only the first stimulus set is used; the cast needs
            // DalbeViaTaskControllerViewElements, and the list must hold at least one entry.
            _taskConfig.stimulusSet = ((DalbeViaTaskControllerViewElements)_viewElements).stimulusSets[0];

            builder.SetTaskConfig(_taskConfig);

            string stimTypeKey = "";
            // The base ItemConfiguratorWithKey ignores its argument and returns a new
            // DalbeViaItemConfigurator.
            builder.SetItemConfigurator(ItemConfiguratorWithKey(stimTypeKey));
            // ItemConfiguratorConfig reads _taskConfig.stimulusSet, so it depends on the
            // assignment above having run first.
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));

            return builder;
        }

        protected override DalbeViaDataset UseDataset(DalbeViaDataSource dataSource)
        {
            // 'default' is one of the four keys DalbeViaDataSource registers; it holds the
            // fixedTrials selection or all loaded items.
            return dataSource.DatasetWithKey("default");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new JalvotiaTutorialTros();
        }
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            // Supplies the single tutorial key 'task'; the practice, remedial and tutorial
            // builders supply their own keys.
            return new JalvotiaTutorialsTrosConfig()
            {
                tutorialKeys = new string[] {"task"}
            };
        }
    }
    
    /// <summary>
    /// Runs the whole assessment setup with the 'practice' dataset, then adds a sequence algorithm
    /// config and a task view config.
    /// </summary>
    public class DalbeViaPracticeTaskBuilder : DalbeViaAssessmentTaskBuilder
    {
        // Task Builder Overrides
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            // maxIndex is the practice trial count, e.g. fixedPracticeTrials '0, 2, 5' over at
            // least six loaded items gives 3; the dataset must not be null here.
            int maxIndex = _taskConfig.dataset.Trials.Count;
            builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(maxIndex));

            // Called with its default argument, so the progress display stays off.
            builder.SetTaskViewConfig(UseTaskViewConfig());

            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new DalbeViaPracticeTask();
        }
        
        protected override DalbeViaDataset UseDataset(DalbeViaDataSource dataSource)
        {
            // The remedial builder inherits this BaseBuilder, so it gets the same sequence setup
            // over its own dataset.
            return dataSource.DatasetWithKey("practice");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new JalvotiaTutorialTros();
        }
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new JalvotiaTutorialsTrosConfig()
            {
                tutorialKeys = new string[] { "practice" }
            };
        }
    }

    /// <summary>
    /// Reuses the practice pipeline with its own task object, the 'remedial' dataset and tutorial
    /// key; that dataset is built from fixedPracticeTrials, the same selection as practice.
    /// </summary>
    public class DalbeViaRemedialTaskBuilder : DalbeViaPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new DalbeViaRemedialTask();
        }

        protected override DalbeViaDataset UseDataset(DalbeViaDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }
        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new JalvotiaTutorialTros();
        }
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new JalvotiaTutorialsTrosConfig()
            {
                tutorialKeys = new string[] { "remedial" }
            };
        }
    }

    /// <summary>
    /// Keeps the assessment setup, 'default' dataset and 'task' tutorial key, changing only the
    /// task object.
    /// </summary>
    public class DalbeViaTaskOnlyTaskBuilder : DalbeViaAssessmentTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new DalbeViaTaskOnlyTask();
        }

        protected override DalbeViaDataset UseDataset(DalbeViaDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }
    }

    /// <summary>
    /// Swaps in tutorial task, task view, stimulus and response views and lists the keys
    /// 'flanker-01' to 'flanker-05'.
    /// </summary>
    public class DalbeViaTutorialTaskBuilder : DalbeViaAssessmentTaskBuilder
    {
        // Task Builder Overrides
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder();
        }

        protected override GeneralTaskView UseTaskView()
        {
            return new SolvirelTutorialTaskView();
        }
        protected override GeneralTask UseTask()
        {
            return new JalvotiaTutorialTask();
        }

        // Experiment
        protected override GeneralTaskView UseStimulusView()
        {
            return new JalvotiaTutorialStimulusView();
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new JalvotiaTutorialResponseView();
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new JalvotiaTutorialTros();
        }
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new JalvotiaTutorialsTrosConfig()
            {
                tutorialKeys = new string[]
                {
                    // Experiment
                    "flanker-01",
                    "flanker-02",
                    "flanker-03",
                    "flanker-04",
                    "flanker-05"
                }
            };
        }


        protected override DalbeViaDataset UseDataset(DalbeViaDataSource dataSource)
        {
            // The 'tutorial' dataset is created with an empty trial list.
            return dataSource.DatasetWithKey("tutorial");
        }
    }
}

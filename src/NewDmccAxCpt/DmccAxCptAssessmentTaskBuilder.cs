/*
 * Builds the main assessment task on top of the base builder. It fills the task config with the
 * data source, the "default" dataset and the first stimulus set from the view elements, then hands
 * that config, an item configurator and its config to the builder. It also selects a tutorial tros
 * keyed "task". Subclasses reuse this BaseBuilder and swap the dataset key, task or tros.
 */
using CoreTP;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;
using NewMuri;

namespace NewDmccAxCpt {
    /// <summary>
    /// The dmcc ax cpt assessment task builder class.
    /// </summary>
    public class DmccAxCptAssessmentTaskBuilder : DmccAxCptBaseTaskBuilder
    {

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
                
            // The dataset and stimulus set must be on the config before ItemConfiguratorConfig
            // runs, because it reads _taskConfig.stimulusSet and takes the dataset chosen here.
            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // The view elements must be DmccAxCptTaskControllerViewElements, or the cast yields
            // null and this throws; it also throws if stimulusSets is empty.
            _taskConfig.stimulusSet = (_viewElements as DmccAxCptTaskControllerViewElements).stimulusSets[0];
            
            builder.SetTaskConfig(_taskConfig);
            
            // The key is empty, and the base ItemConfiguratorWithKey ignores its argument anyway.
            var key = "";
            builder.SetItemConfigurator(ItemConfiguratorWithKey(key));
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));
            
            return builder;
        }
        
        protected override DmccAxCptDataset UseDataset(DmccAxCptDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }
        
        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }
        
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig()
            {
                tutorialKeys = new [] {"task"}
            };
        }
    }
}

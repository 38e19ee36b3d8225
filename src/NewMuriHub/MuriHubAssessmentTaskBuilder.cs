/*
 * Extends the shared base builder for the assessment task. It fills the task config with the data
 * source, that source's "default" dataset and the first stimulus set, then sets up the item
 * configurator from that dataset.
 */
using CoreTP;
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubAssessmentTaskBuilder : MuriHubBaseTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();

            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            _taskConfig.stimulusSet = (_viewElements as MuriHubTaskControllerViewElements).stimulusSets[0];
            builder.SetTaskConfig(_taskConfig);

            string defaultItemConfigKey = "";

            builder.SetItemConfigurator(ItemConfiguratorWithKey(defaultItemConfigKey));
            // This reads _taskConfig.dataset, so it must come after the dataset is assigned above.
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));
            
            return builder;
        }

        protected override MuriHubDataset UseDataset(MuriHubDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }
    }
}

/*
 * Builds the main assessment task. After the base wiring, it fills the task config with the data
 * source, the dataset chosen by UseDataset and the first stimulus set. It then attaches the item
 * configurator and a MuriTutorialTros keyed "task". Subclasses keep this wiring and change only
 * the dataset key, the task type and the Tros.
 */
using TaskPattern;
using CoreTP;

using NewMuri;
using NewMuri.Core;

namespace NewDmccStroop
{
    public class DmccStroopAssessmentTaskBuilder : DmccStroopBaseTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();

            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // Needs Stroop view elements with at least one stimulus set, and must run before
            // ItemConfiguratorConfig, which reads stimulusSet.
            _taskConfig.stimulusSet = (_viewElements as DmccStroopTaskControllerViewElements).stimulusSets[0];

            builder.SetTaskConfig(_taskConfig);

            string stimTypeKey = "";
            builder.SetItemConfigurator(ItemConfiguratorWithKey(stimTypeKey));
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));

            return builder;
        }

        protected override DmccStroopDataset UseDataset(DmccStroopDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }

        protected override ICoreTaskTros UseCoreTaskTros()
        {
            return new MuriTutorialTros();
        }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig
            {
                tutorialKeys = new string[] { "task" }
            };
        }
    }
}

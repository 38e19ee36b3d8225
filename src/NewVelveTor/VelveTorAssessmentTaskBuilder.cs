/*
 * Configures the assessment task. On top of the base builder's setup, it attaches the data source,
 * picks the dataset through the virtual UseDataset, takes the first stimulus set from the view
 * elements and wires the item configurator to them. The practice, remedial, tutorial and other
 * builders reuse this by overriding UseDataset and the tros methods.
 */
using CoreTP;
using NewMuri;
using TaskPattern;

namespace NewVelveTor
{
    public class VelveTorAssessmentTaskBuilder : VelveTorBaseTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // Index 0 needs at least one stimulus set, and the cast yields null when the view
            // elements are not VelveTorTaskControllerViewElements.
            _taskConfig.stimulusSet = (_viewElements as VelveTorTaskControllerViewElements).stimulusSets[0];
            builder.SetTaskConfig(_taskConfig);
            var key = "";
            builder.SetItemConfigurator(ItemConfiguratorWithKey(key));
            // This has to come after the assignments above, because ItemConfiguratorConfig reads
            // dataset and stimulusSet from _taskConfig.
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));

            return builder;
        }

        protected override VelveTorDataset UseDataset(VelveTorDataSource dataSource)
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
                tutorialKeys = new string[]
                {
                    "task"
                }
            };
        }
    }
}

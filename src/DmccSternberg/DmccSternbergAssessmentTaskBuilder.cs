using CoreTP;
using NewMuri;

using NewDmccSternberg;

namespace DmccSternberg
{
    /// <summary>
    /// The scored phase on the "default" dataset, introduced by the "task" page. The other phase
    /// builders derive from it and change the task, dataset and pages.
    /// </summary>
    public class DmccSternbergAssessmentTaskBuilder : DmccSternbergBaseTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();

            // These writes go to this builder's own copy of the config.
            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // Only the first stimulus set is used; the list must hold at least one entry.
            _taskConfig.stimulusSet = (_viewElements as DmccSternbergTaskControllerViewElements).stimulusSets[0];
            builder.SetTaskConfig(_taskConfig);

            builder.SetItemConfigurator(ItemConfiguratorWithKey(""));
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));

            return builder;
        }

        protected override DmccSternbergDataset UseDataset(DmccSternbergDataSource dataSource)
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

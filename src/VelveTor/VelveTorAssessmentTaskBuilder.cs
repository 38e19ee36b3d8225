using CoreTP;
using NewMuri;
using NewVelveTor;

namespace VelveTor
{
    /// <summary>
    /// Scored phase on the "default" dataset after the "task" instruction screen.
    /// </summary>
    public class VelveTorAssessmentTaskBuilder : VelveTorBaseTaskBuilder
    {
        /// <summary>
        /// Puts the data source, the phase's dataset and the first stimulus set on this phase's
        /// config, and gives the task an item configurator over that dataset.
        /// </summary>
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();
            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            _taskConfig.stimulusSet = _viewElements.stimulusSets[0];
            builder.SetTaskConfig(_taskConfig);
            builder.SetItemConfigurator(new VelveTorItemConfigurator());
            builder.SetItemConfiguratorConfig(new VelveTorItemConfiguratorConfig
            {
                dataset = _taskConfig.dataset,
                stimulusSet = _taskConfig.stimulusSet
            });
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
                tutorialKeys = new string[] { "task" }
            };
        }
    }
}

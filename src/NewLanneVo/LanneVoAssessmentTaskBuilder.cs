/*
 * Supplies the main scored task setup: it extends the shared LanneVo builder by filling the
 * per-builder task config with the data source, the dataset picked by UseDataset and the first
 * stimulus set. It then hands that config and an item configurator to the core builder. Tutorial,
 * practice, remedial and task-only builders derive from it and mostly swap the dataset key, task
 * and tutorial settings.
 */
using CoreTP;
using NewMuri;
using NewMuri.Core;
using TaskPattern;

namespace NewLanneVo
{
	public class LanneVoAssessmentTaskBuilder : LanneVoBaseTaskBuilder
	{
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            var builder = base.BaseBuilder();

            // Order matters: the dataset, stimulus set and item configurator config below all read
            // from _taskConfig, so the data source is stored first.
            _taskConfig.dataSource = _dataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // Takes index 0 of stimulusSets, so an empty list throws here.
            _taskConfig.stimulusSet =
                ((LanneVoTaskControllerViewElements)_viewElements).stimulusSets[0];

            builder.SetTaskConfig(_taskConfig);

            var key = "";
            builder.SetItemConfigurator(ItemConfiguratorWithKey(key));
            // Runs after dataset and stimulusSet are stored, because ItemConfiguratorConfig copies
            // both from _taskConfig.
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));

            return builder;
        }

        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource)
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
                tutorialKeys = new string[]{ "task"}
            };
        }
    }
}

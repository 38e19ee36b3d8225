/*
 * Builds the main assessment task. It runs the base build, then fills the task config with the
 * shared data source, the dataset picked by UseDataset and the first stimulus set. It then
 * installs an item configurator and its config made from that dataset. The tutorial tros gets the
 * single key "task".
 */
using NewMuri.Core;
using TaskPattern;
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;
using CoreTP;
using NewMuri;
using NewLanneVo;

namespace LanneVo
{
    public class LanneVoAssessmentTaskBuilder : LanneVoBaseTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            _taskConfig.dataSource = _dataSource;
            // UseDataset is virtual, so subclasses swap in another keyed dataset here. The steps
            // below read _taskConfig.dataset, so it must be set first.
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // Only the first stimulus set in the list is used.
            _taskConfig.stimulusSet = (_viewElements as LanneVoTaskControllerViewElements).stimulusSets[0];
            builder.SetTaskConfig(_taskConfig);
            string stimTypeKey = "";
            // The base ItemConfiguratorWithKey ignores its key, so the empty string has no effect
            // there.
            builder.SetItemConfigurator(ItemConfiguratorWithKey(stimTypeKey));
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));
            return builder;
        }

        protected override LanneVoDataset UseDataset(LanneVoDataSource dataSource) { return dataSource.DatasetWithKey("default"); }
        protected override ICoreTaskTros UseCoreTaskTros() { return new MuriTutorialTros(); }
        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            MuriTutorialsTrosConfig tutorialConfig = new MuriTutorialsTrosConfig();
            tutorialConfig.tutorialKeys = new string[]{"task"};
            return tutorialConfig;
        }
    }
}

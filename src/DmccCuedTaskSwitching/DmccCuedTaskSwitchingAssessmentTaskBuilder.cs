using CoreTP;
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    /// <summary>
    /// The old state's scored phase on the "default" dataset, introduced by the "task" page: the
    /// twin's base builder (trial sequence, views; the old folder has none) with the old folder's
    /// task, data source, dataset, item configurator, loggers and accumulator. The other old phase
    /// builders derive from it and change the task, dataset and pages.
    /// </summary>
    public class DmccCuedTaskSwitchingAssessmentTaskBuilder : DmccCuedTaskSwitchingBaseTaskBuilder
    {
        protected new DmccCuedTaskSwitchingTaskConfig _taskConfig => TaskConfig as DmccCuedTaskSwitchingTaskConfig;

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();
            _taskConfig.dataSource = DataSource as DmccCuedTaskSwitchingDataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            _taskConfig.stimulusSet = (_viewElements as DmccCuedTaskSwitchingTaskControllerViewElements).stimulusSets[0];
            builder.SetTaskConfig(_taskConfig);
            builder.SetItemConfigurator(new DmccCuedTaskSwitchingItemConfigurator());
            builder.SetItemConfiguratorConfig(new DmccCuedTaskSwitchingItemConfiguratorConfig
            {
                dataset = _taskConfig.dataset,
                stimulusSet = _taskConfig.stimulusSet
            });
            return builder;
        }

        protected override GeneralTask UseTask() { return new DmccCuedTaskSwitchingTask(); }
        protected override ICoreTaskLogger UseTaskLogger() { return new DmccCuedTaskSwitchingTaskLogger(); }
        protected override GeneralTaskTrialLogger UseTrialLogger() { return new DmccCuedTaskSwitchingTrialLogger(); }
        protected override GeneralTaskSummaryLogger UseSummaryLogger() { return new DmccCuedTaskSwitchingSummaryLogger(); }
        protected override GeneralTaskAccumulator UseAccumulator() { return new DmccCuedTaskSwitchingAccumulator(); }

        protected virtual DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
        {
            return dataSource.DatasetWithKey("default");
        }

        protected override ICoreTaskTros UseCoreTaskTros() { return new MuriTutorialTros(); }

        protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
        {
            return new MuriTutorialsTrosConfig { tutorialKeys = new[] { "task" } };
        }
    }
}

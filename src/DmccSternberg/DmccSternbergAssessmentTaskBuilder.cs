using CoreTP;
using NewMuri;
using NewMuri.Core;
using TaskPattern;

using NewDmccSternberg;

namespace DmccSternberg
{
    /// <summary>
    /// The scored phase on the "default" dataset, introduced by the "task" page: the twin's base
    /// builder (infinite sequence, stimulus view; the old folder has none) with the old folder's
    /// task, responder, response view, data source, dataset, item configurator, loggers and
    /// accumulator. The other phase builders derive from it and change the task, dataset and pages.
    /// </summary>
    public class DmccSternbergAssessmentTaskBuilder : NewDmccSternberg.DmccSternbergBaseTaskBuilder
    {
        protected new DmccSternbergTaskConfig _taskConfig => TaskConfig as DmccSternbergTaskConfig;

        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();

            // These writes go to this builder's own copy of the config.
            _taskConfig.dataSource = DataSource as DmccSternbergDataSource;
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // Only the first stimulus set is used; the list must hold at least one entry.
            _taskConfig.stimulusSet = (_viewElements as DmccSternbergTaskControllerViewElements).stimulusSets[0];
            builder.SetTaskConfig(_taskConfig);

            builder.SetItemConfigurator(new DmccSternbergItemConfigurator());
            builder.SetItemConfiguratorConfig(new DmccSternbergItemConfiguratorConfig
            {
                dataset = _taskConfig.dataset,
                stimulusSet = _taskConfig.stimulusSet
            });

            return builder;
        }

        protected override GeneralTask UseTask()
        {
            return new DmccSternbergTask();
        }

        protected override GeneralTaskResponder UseResponder()
        {
            return new DmccSternbergResponder();
        }

        /// <summary>
        /// The cast gives null timing when the timing config is not the Sternberg one, and the
        /// responder then times out after its fallback.
        /// </summary>
        protected override GeneralTaskResponderConfig UseResponderConfig(ITaskTimingConfig timingConfig = null)
        {
            return new DmccSternbergResponderConfig
            {
                timingConfig = timingConfig as DmccSternbergTimingConfig
            };
        }

        protected override GeneralTaskResponseView UseResponseView()
        {
            return new DmccSternbergResponseView();
        }

        protected override ICoreTaskLogger UseTaskLogger()
        {
            return new DmccSternbergTaskLogger();
        }

        protected override GeneralTaskTrialLogger UseTrialLogger()
        {
            return new DmccSternbergTrialLogger();
        }

        protected override GeneralTaskSummaryLogger UseSummaryLogger()
        {
            return new DmccSternbergSummaryLogger();
        }

        protected override GeneralTaskAccumulator UseAccumulator()
        {
            return new DmccSternbergAccumulator();
        }

        protected virtual DmccSternbergDataset UseDataset(DmccSternbergDataSource dataSource)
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

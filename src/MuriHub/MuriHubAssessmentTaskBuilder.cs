namespace MuriHub
{
    using NewMuri.Core;
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubAssessmentTaskBuilder</c> is a subclass of <c>MuriHubBaseTaskBuilder</c> responsible for
    /// configuring a <c>ITask</c> that contains all the required modules necessary for a MuriHub task instance.
    /// <c>View</c> types are configurable, and have defaults.
    /// </summary>
    public class MuriHubAssessmentTaskBuilder : MuriHubBaseTaskBuilder
    {
        /// <summary>
        /// The dataset and stimulus set must be assigned on the config before SetTaskConfig so the
        /// task and item configurator see them.
        /// </summary>
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            CoreGeneralTaskBuilder builder = base.BaseBuilder();

            _taskConfig.dataSource = _dataSource;
            // Gets null, with an error logged, if the data source has no "default" entry.
            _taskConfig.dataset = UseDataset(_taskConfig.dataSource);
            // Only the first stimulus set is used; an empty list throws here.
            _taskConfig.stimulusSet = ((MuriHubTaskControllerViewElements)_viewElements).stimulusSets[0];

            builder.SetTaskConfig(_taskConfig);

            // An empty key selects the item configurator registered without a key.
            string key = "";
            builder.SetItemConfigurator(ItemConfiguratorWithKey(key));
            builder.SetItemConfiguratorConfig(ItemConfiguratorConfig(_taskConfig.dataset));

            return builder;
        }

        // select the default dataset from the datasource
        protected override MuriHubDataset UseDataset(MuriHubDataSource dataSource) => dataSource.DatasetWithKey("default");
    }
}

namespace MuriHub
{
    using NewMuri.Core;

    /// <summary>
    /// <c>MuriHubTasksProvider</c> is a subclass of <c>CoreTasksProvider</c> responsible for
    /// building an array of <c>MuriHubTask</c> tasks based on <c>ITaskControllerConfig</c> and
    /// <c>ITaskControllerViewElements</c> at runtime.
    /// </summary>
    public class MuriHubTasksProvider : CoreTasksProvider
    {
        /// <summary>
        /// Null when the assigned TaskConfig is not a MuriHubTaskConfig; CreateDataSource then
        /// throws on first use.
        /// </summary>
        private MuriHubTaskConfig _taskConfig => TaskConfig as MuriHubTaskConfig;

        public MuriHubDataSource DataSource { get; set; }

        //
        // implementing abstract interface...

        /// <summary>
        /// <c>BuildTasks</c> constructs the tasks required.
        /// </summary>
        /// <returns>Implementation should create the tasks required and save them
        /// can be fetched by GetTasks.</returns>
        public override void BuildTasks()
        {
            // The list is recreated on every call, so calling BuildTasks twice replaces the
            // earlier tasks instead of appending.
            _tasks = new System.Collections.Generic.List<TaskPattern.ITask>();

            // The data source must exist before the builder runs, because ConfigureBuilder hands
            // DataSource to the builder.
            CreateDataSource();
            BuildAssessment();
        }

        //
        // protected...

        private void BuildAssessment() => BuildTask(new MuriHubAssessmentTaskBuilder());

        //
        // helpers...

        private void BuildTask(CoreTaskBuilder builder) =>
            Tasks.Add(
                ConfigureBuilder(builder).BuildTask()
            );

        /// <summary>
        /// Each builder gets its own shallow copy of the task config, so fields the builder sets
        /// (dataset, stimulusSet) don't land on the shared config, while referenced objects stay
        /// shared.
        /// </summary>
        protected CoreTaskBuilder ConfigureBuilder(CoreTaskBuilder builder)
        {
            builder.DataSource = DataSource;

            builder.TaskConfig = ShallowCloneConfig(_taskConfig);
            builder.ViewElements = ViewElements;
            builder.BuilderConfig = null;

            return builder;
        }


        // downcast from: ITaskControllerViewElements to: MuriHubTaskControllerViewElements
        // - set up datasource (and its dataset)
        protected virtual void CreateDataSource()
        {
            // Loading and timing are applied inside Configure, so the dataset is ready as soon as
            // this call returns.
            MuriHubDataSource dataSource = new MuriHubDataSource();

            // The casts assume the scene wires MuriHub view elements and a MuriHub timing config;
            // any other type throws an InvalidCastException here.
            dataSource.Configure(
                new MuriHubDataSourceConfig
                {
                    datasetSourceAssetSet = ((MuriHubTaskControllerViewElements)ViewElements).datasetSourceAssetSet,
                    timingConfig = (MuriHubTimingConfig)_taskConfig.TimingConfig,
                    fixedTrials = _taskConfig.fixedTrials
                }
            );

            DataSource = dataSource;
        }

        // override this to create specific shallow clone of your own config
        protected virtual CoreTaskConfig ShallowCloneConfig(CoreTaskConfig taskConfg) =>
            CoreTP.CoreTPCloneUtil.CtpShallowClone(taskConfg);
    }
}

using System.Collections.Generic;
using TaskPattern;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    /// <summary>
    /// Builds the old state's phases from one old data source: the task-only phase alone, or the
    /// enabled ones of the three rounds (tutorial, practice, remedial; the old stage has no third
    /// remedial) and then the assessment, in that order, on the old folder's builders. A remedial
    /// phase runs only right after a failed practice (the task runner decides).
    /// </summary>
    public class DmccCuedTaskSwitchingTasksProvider : NewDmccCuedTaskSwitching.DmccCuedTaskSwitchingTasksProvider
    {
        private DmccCuedTaskSwitchingTaskConfig _taskConfig => TaskConfig as DmccCuedTaskSwitchingTaskConfig;

        public override void BuildTasks()
        {
            _tasks = new List<ITask>();
            CreateDataSource();

            if (_taskConfig.taskOnly)
            {
                BuildTask(new DmccCuedTaskSwitchingTaskOnlyTaskBuilder());
                return;
            }

            if (_taskConfig.enableTutorial) BuildTask(new DmccCuedTaskSwitchingTutorialTaskBuilder());
            if (_taskConfig.enablePractice) BuildTask(new DmccCuedTaskSwitchingPracticeTaskBuilder());
            if (_taskConfig.enableRemedial) BuildTask(new DmccCuedTaskSwitchingRemedialTaskBuilder());
            if (_taskConfig.enableTutorial2) BuildTask(new DmccCuedTaskSwitchingTutorial2TaskBuilder());
            if (_taskConfig.enablePractice2) BuildTask(new DmccCuedTaskSwitchingPractice2TaskBuilder());
            if (_taskConfig.enableRemedial2) BuildTask(new DmccCuedTaskSwitchingRemedial2TaskBuilder());
            if (_taskConfig.enableTutorial3) BuildTask(new DmccCuedTaskSwitchingTutorial3TaskBuilder());
            if (_taskConfig.enablePractice3) BuildTask(new DmccCuedTaskSwitchingPractice3TaskBuilder());
            if (_taskConfig.enableAssessment) BuildTask(new DmccCuedTaskSwitchingAssessmentTaskBuilder());
        }

        /// <summary>
        /// Loads the trial file once into the old folder's data source and applies the timing to
        /// every phase's trials.
        /// </summary>
        protected override void CreateDataSource()
        {
            var dataSource = new DmccCuedTaskSwitchingDataSource();
            dataSource.Configure(new DmccCuedTaskSwitchingDataSourceConfig
            {
                datasetSourceAssetSet = (ViewElements as DmccCuedTaskSwitchingTaskControllerViewElements).datasetSourceAssetSet,
                timingConfig = _taskConfig.TimingConfig as DmccCuedTaskSwitchingTimingConfig,
                fixedTrials = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                fixedPracticeTrials2 = _taskConfig.fixedPracticeTrials2,
                fixedPracticeTrials3 = _taskConfig.fixedPracticeTrials3,
                datasetId = _taskConfig.datasetId,
                trialJsonFile = _taskConfig.trialJsonFile
            });
            DataSource = dataSource;
        }
    }
}

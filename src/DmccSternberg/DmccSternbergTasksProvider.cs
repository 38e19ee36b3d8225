using System.Collections.Generic;
using TaskPattern;

using NewDmccSternberg;

namespace DmccSternberg
{
    /// <summary>
    /// Builds the old Sternberg phases from one old data source: the task-only phase alone, or the
    /// enabled ones of tutorial, practice, remedial and assessment, in that order, on the old
    /// folder's builders. The remedial phase runs only after a failed practice (the task runner
    /// decides).
    /// </summary>
    public class DmccSternbergTasksProvider : NewDmccSternberg.DmccSternbergTasksProvider
    {
        private DmccSternbergTaskConfig _taskConfig => TaskConfig as DmccSternbergTaskConfig;

        public override void BuildTasks()
        {
            _tasks = new List<ITask>();

            // The data source must exist before any builder is configured.
            CreateDataSource();

            if (_taskConfig.taskOnly)
            {
                BuildTask(new DmccSternbergTaskOnlyTaskBuilder());
                return;
            }

            if (_taskConfig.enableTutorial)
            {
                BuildTask(new DmccSternbergTutorialTaskBuilder());
            }
            if (_taskConfig.enablePractice)
            {
                BuildTask(new DmccSternbergPracticeTaskBuilder());
            }
            if (_taskConfig.enableRemedial)
            {
                BuildTask(new DmccSternbergRemedialTaskBuilder());
            }
            if (_taskConfig.enableAssessment)
            {
                BuildTask(new DmccSternbergAssessmentTaskBuilder());
            }
        }

        /// <summary>
        /// Loads the trial file once into the old folder's data source (the file at trialJsonFile
        /// if there is one, else the dataset asset datasetId) and applies the timing to every
        /// phase's trials.
        /// </summary>
        protected override void CreateDataSource()
        {
            var dataSource = new DmccSternbergDataSource();
            dataSource.Configure(new DmccSternbergDataSourceConfig
            {
                datasetSourceAssetSet = (ViewElements as DmccSternbergTaskControllerViewElements).datasetSourceAssetSet,
                timingConfig = _taskConfig.TimingConfig as DmccSternbergTimingConfig,
                fixedTrials = _taskConfig.fixedTrials,
                fixedPracticeTrials = _taskConfig.fixedPracticeTrials,
                datasetId = _taskConfig.datasetId,
                trialJsonFile = _taskConfig.trialJsonFile
            });
            DataSource = dataSource;
        }
    }
}

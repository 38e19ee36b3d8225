using System.Collections.Generic;
using CoreTP;
using NewMuri.Core;
using TaskPattern;

namespace MatchToSample
{
    /// <summary>
    /// Builds the match-to-sample phases from the config flags: the new tutorial alone, or the task only, or
    /// the enabled practice and assessment in that order. With the difficulty algorithm on, the
    /// algorithm is started here, so the first trial is drawn at its starting level.
    /// </summary>
    public class MatchToSampleTasksProvider : CoreTasksProvider
    {
        private MatchToSampleTaskConfig _taskConfig => TaskConfig as MatchToSampleTaskConfig;

        public override void BuildTasks()
        {
            _tasks = new List<ITask>();
            var dataSource = new MatchToSampleDataSource();
            dataSource.Configure(new MatchToSampleDataSourceConfig
            {
                datasetSourceAsset = _taskConfig.DatasetSourceAsset,
                itemSelector = _taskConfig.itemSelector
            });
            if (_taskConfig.useDifficultyAlgorithm)
            {
                _taskConfig.difficultyAlgorithm.Initialize();
            }

            if (_taskConfig.enableNewTutorial)
            {
                Build(new MatchToSampleTutorialTaskBuilder(), dataSource);
                return;
            }
            if (_taskConfig.enablePractice && !_taskConfig.taskOnly)
            {
                Build(new MatchToSamplePracticeTaskBuilder(), dataSource);
            }
            if (_taskConfig.enableAssessment || _taskConfig.taskOnly)
            {
                Build(new MatchToSampleAssessmentTaskBuilder(), dataSource);
            }
        }

        /// <summary>
        /// Each builder gets its own shallow copy of the config, on which it sets its dataset.
        /// </summary>
        private void Build(CoreTaskBuilder builder, MatchToSampleDataSource dataSource)
        {
            builder.DataSource = dataSource;
            builder.TaskConfig = CoreTPCloneUtil.CtpShallowClone(_taskConfig);
            builder.ViewElements = ViewElements;
            _tasks.Add(builder.BuildTask());
        }
    }
}

using System.Collections.Generic;
using CoreTP;
using NewMuri.Core;
using TaskPattern;

namespace Chegss
{
    /// <summary>
    /// Builds the Chegss phases from the config flags: the new tutorial alone, or the task only, or
    /// the enabled practice and assessment in that order. With the difficulty algorithm on, the
    /// algorithm is started here, so the first trial's noise volume comes from its starting level.
    /// </summary>
    public class ChegssTasksProvider : CoreTasksProvider
    {
        private ChegssTaskConfig _taskConfig => TaskConfig as ChegssTaskConfig;

        public override void BuildTasks()
        {
            _tasks = new List<ITask>();
            var dataSource = new ChegssDataSource();
            dataSource.Configure(new ChegssDataSourceConfig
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
                Build(new ChegssTutorialTaskBuilder(), dataSource);
                return;
            }
            if (_taskConfig.enablePractice && !_taskConfig.taskOnly)
            {
                Build(new ChegssPracticeTaskBuilder(), dataSource);
            }
            if (_taskConfig.enableAssessment || _taskConfig.taskOnly)
            {
                Build(new ChegssAssessmentTaskBuilder(), dataSource);
            }
        }

        /// <summary>
        /// Each builder gets its own shallow copy of the config, on which it sets its dataset.
        /// </summary>
        private void Build(CoreTaskBuilder builder, ChegssDataSource dataSource)
        {
            builder.DataSource = dataSource;
            builder.TaskConfig = CoreTPCloneUtil.CtpShallowClone(_taskConfig);
            builder.ViewElements = ViewElements;
            _tasks.Add(builder.BuildTask());
        }
    }
}

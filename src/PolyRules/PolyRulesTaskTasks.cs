/*
 * Builds the stage's data source from the task config, then adds one run to Tasks. The
 * complementary UseTutorial checks add either the tutorial builder's task or the assessment
 * builder's task, never both. DataSource must be set before either task method runs, since each
 * builder is handed it along with the config and view elements.
 */
using TaskPattern;

namespace PolyRules
{
    /// <summary>
    /// The PolyRules runs of a stage: the data source on the stage's dataset and trial generation,
    /// then the tutorial run or the assessment run.
    /// </summary>
    public class PolyRulesTaskTasks : GeneralTaskTasks
    {
        protected PolyRulesTaskConfig _taskConfig => TaskConfig as PolyRulesTaskConfig;

        protected override void CreateDataSource()
        {
            var dataSource = new PolyRulesTaskDataSource();
            // Only the dataset settings and swap spacing reach the data source; timing, input and
            // termination stay in the task config for the builders.
            dataSource.Configure(new PolyRulesTaskDataSourceConfig
            {
                DatasetSourceAssetSet = _taskConfig.DatasetSourceAssetSet,
                DatasetId = _taskConfig.DatasetId,
                DatasetSourceJsonOverride = _taskConfig.DatasetSourceJsonOverride,
                TrialGenerationProps = _taskConfig.TrialGenerationProps,
                MinTrialsBetweenSwaps = _taskConfig.MinTrialsBetweenSwaps,
                MaxTrialsBetweenSwaps = _taskConfig.MaxTrialsBetweenSwaps
            });
            DataSource = dataSource;
        }

        protected override void CreateTutorialTask()
        {
            // Exactly one of this check and the one in CreateAssessmentTask passes for a given
            // config.
            if (_taskConfig.UseTutorial)
            {
                Tasks.Add(new PolyRulesTutorialTaskBuilder { DataSource = DataSource, TaskConfig = _taskConfig, ViewElements = ViewElements }.BuildTask());
            }
        }

        protected override void CreateAssessmentTask()
        {
            if (!_taskConfig.UseTutorial)
            {
                Tasks.Add(new PolyRulesTaskBuilder { DataSource = DataSource, TaskConfig = _taskConfig, ViewElements = ViewElements }.BuildTask());
            }
        }
    }
}

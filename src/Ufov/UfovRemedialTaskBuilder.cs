/*
 * Builds a remedial task. It keeps the practice views and swaps only the task type and the
 * "remedial" dataset.
 */
namespace Ufov
{
    /// <summary>
    /// Builds a UFOV remedial task.
    /// </summary>
    public class UfovRemedialTaskBuilder : UfovPracticeOnlyTaskBuilder
    {
        protected override TaskPattern.GeneralTask UseTask()
        {
            return new UfovRemedialTask();
        }

        protected override UfovDataset UseDataset(UfovDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }
    }
}

/*
 * Keeps the practice builder's setup but overrides all three choices: the "remedial" dataset, the
 * remedial response view and the remedial task object.
 */
using TaskPattern;

namespace CoreSpan
{
    public class CoreSpanRemedialTaskBuilder : CoreSpanPracticeTaskBuilder
    {
        protected override CoreSpanDataset UseDataset(CoreSpanDataSource dataSource)
        {
            return dataSource.DatasetWithKey("remedial");
        }
        protected override GeneralTaskResponseView UseResponseView()
        {
            return new CoreSpanRemedialResponseView();
        }
        protected override GeneralTask UseTask()
        {
            return new CoreSpanRemedialTask();
        }
    }
}

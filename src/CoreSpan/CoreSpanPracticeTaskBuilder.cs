/*
 * Reuses the assessment build steps, but takes the "practice" dataset and supplies the practice
 * response view and task object. The remedial builder derives from this class.
 */
using TaskPattern;

namespace CoreSpan
{
    public class CoreSpanPracticeTaskBuilder : CoreSpanAssessmentTaskBuilder
    {
        protected override CoreSpanDataset UseDataset(CoreSpanDataSource dataSource)
        {
            return dataSource.DatasetWithKey("practice");
        }
        protected override GeneralTaskResponseView UseResponseView()
        {
            return new CoreSpanPracticeResponseView();
        }
        protected override GeneralTask UseTask()
        {
            return new CoreSpanPracticeTask();
        }
    }
}

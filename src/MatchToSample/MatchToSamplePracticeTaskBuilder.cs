using CoreSequence;
using TaskPattern;

namespace MatchToSample
{
    /// <summary>
    /// The practice phase, over the "practice" dataset: no timeout, and feedback after
    /// each answer. Its answers do not move the difficulty algorithm, which is the scored phase's.
    /// </summary>
    public class MatchToSamplePracticeTaskBuilder : MatchToSampleBaseTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            _taskConfig.useDifficultyAlgorithm = false;
            return base.BaseBuilder();
        }

        protected override MatchToSampleDataset UseDataset(MatchToSampleDataSource dataSource) => dataSource.DatasetWithKey("practice");
        protected override GeneralTrialSequenceController UseTrialSequenceController() => new MatchToSamplePracticeTrialSequenceController();
        protected override GeneralTaskResponseView UseResponseView() => new MatchToSamplePracticeResponseView();
    }
}

using CoreSequence;
using TaskPattern;

namespace Chegss
{
    /// <summary>
    /// The practice phase, over the "practice" dataset: no noise, no timeout, and feedback after
    /// each answer. Its answers do not move the difficulty algorithm, which is the scored phase's.
    /// </summary>
    public class ChegssPracticeTaskBuilder : ChegssBaseTaskBuilder
    {
        protected override CoreGeneralTaskBuilder BaseBuilder()
        {
            _taskConfig.useDifficultyAlgorithm = false;
            return base.BaseBuilder();
        }

        protected override ChegssDataset UseDataset(ChegssDataSource dataSource) => dataSource.DatasetWithKey("practice");
        protected override GeneralTrialSequenceController UseTrialSequenceController() => new ChegssPracticeTrialSequenceController();
        protected override GeneralTaskResponseView UseResponseView() => new ChegssPracticeResponseView();
    }
}

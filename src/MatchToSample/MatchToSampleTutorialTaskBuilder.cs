using CoreSequence;
using Stimuli;

namespace MatchToSample
{
    /// <summary>
    /// The scripted tutorial, over the "tutorial" dataset: its trial sequences run when the
    /// stage's tutorial script asks for them.
    /// </summary>
    public class MatchToSampleTutorialTaskBuilder : MatchToSampleBaseTaskBuilder
    {
        protected override MatchToSampleDataset UseDataset(MatchToSampleDataSource dataSource) => dataSource.DatasetWithKey("tutorial");

        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new MatchToSampleTutorialTrialSequenceController(GlobalServiceProvider.GetContextId<MatchToSampleTaskStageInfo>());
        }
    }
}

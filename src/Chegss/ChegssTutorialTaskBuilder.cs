using CoreSequence;
using Stimuli;

namespace Chegss
{
    /// <summary>
    /// The scripted tutorial, over the "tutorial" dataset: its trial sequences run when the
    /// stage's tutorial script asks for them.
    /// </summary>
    public class ChegssTutorialTaskBuilder : ChegssBaseTaskBuilder
    {
        protected override ChegssDataset UseDataset(ChegssDataSource dataSource) => dataSource.DatasetWithKey("tutorial");

        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new ChegssTutorialTrialSequenceController(GlobalServiceProvider.GetContextId<ChegssTaskStageInfo>());
        }
    }
}

/*
 * Builds a MART task like MARTTaskBuilder, but with a tutorial trial sequence controller given the
 * MART stage context id.
 */
using CoreSequence;

namespace SOM.MART
{
    public class MARTTutorialTaskBuilder : MARTTaskBuilder
    {
        protected override GeneralTrialSequenceController UseTrialSequenceController()
        {
            return new MARTTutorialTrialSequenceController(GlobalServiceProvider.GetContextId<Stimuli.MARTTaskStageInfo>());
        }
    }
}

using System.Collections.Generic;
using CoreSequence;

namespace EFMatCancellation
{
    /// <summary>
    /// A cancellation trial: the row shows ("row") for its time, then hides; the taps on it are the
    /// answer.
    /// </summary>
    public class EFMatCancellationTrialSequenceController : GeneralTrialSequenceController
    {
        protected override List<ITrialSequence> BuildSequences()
        {
            var config = (EFMatCancellationTrialConfig)trialConfig;
            return new List<ITrialSequence>
            {
                new SimpleSequence("row").AddEventHandler(responseView).AddShow("row", config).AddWaitSeconds(config.rowTime).AddHide("row")
            };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            return null;
        }
    }
}

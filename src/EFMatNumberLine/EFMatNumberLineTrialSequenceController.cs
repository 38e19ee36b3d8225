using System.Collections.Generic;
using CoreSequence;
using UnityEngine;

namespace EFMatNumberLine
{
    /// <summary>
    /// A number-line trial: the number and the line show ("stim") and take the answer, a tick, until
    /// the response time runs out.
    /// </summary>
    public class EFMatNumberLineTrialSequenceController : GeneralTrialSequenceController
    {
        private GetResponseStep<int> _response;

        protected override List<ITrialSequence> BuildSequences()
        {
            var config = (EFMatNumberLineTrialConfig)trialConfig;
            _response = new GetResponseStep<int>("Response", Mathf.RoundToInt(config.timingConfig.responseTime * 1000f));
            return new List<ITrialSequence>
            {
                new SimpleSequence("trial").AddEventHandler(responseView).AddShow("stim").AddStep(_response).AddHide("stim")
            };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new SimpleResponseTrialSequenceOutput<int> { Response = _response.GetResult() };
        }
    }
}

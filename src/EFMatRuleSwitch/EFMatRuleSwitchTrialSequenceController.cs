using System.Collections.Generic;
using CoreSequence;
using UnityEngine;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// A rule-switch trial: the stimulus shows ("stim") until the answer or for the stimulus display
    /// time, whichever comes first; the answers are taken ("resp") for the response time.
    /// </summary>
    public class EFMatRuleSwitchTrialSequenceController : GeneralTrialSequenceController
    {
        private GetResponseStep<int> _response;

        private EFMatRuleSwitchTrialConfig _config => (EFMatRuleSwitchTrialConfig)trialConfig;

        protected override List<ITrialSequence> BuildSequences()
        {
            _response = new GetResponseStep<int>("Response", Mathf.RoundToInt(_config.timingConfig.responseTime * 1000f), timeoutValue: -1);
            var shown = new EmptyStep();
            var stim = new SimpleSequence("stim")
                .AddEventHandler(stimulusView)
                .AddShow("stim")
                .AddStep(shown)
                .AddWaitForWithTimeOutSeconds(_response, _config.timingConfig.stimDisplayTime)
                .AddHide("stim");
            var resp = new SimpleSequence("resp")
                .AddEventHandler(responseView)
                .AddWaitFor(shown)
                .AddShow("resp")
                .AddStep(_response)
                .AddHide("resp");
            return new List<ITrialSequence> { stim, resp };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new SimpleResponseTrialSequenceOutput<int> { Response = _response.GetResult() };
        }
    }
}

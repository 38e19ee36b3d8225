using System.Collections.Generic;
using CoreSequence;
using UnityEngine;

namespace Mot
{
    /// <summary>
    /// A MOT trial: the targets are cued ("cue") for the cueing time, all dots move ("track") for
    /// the tracking time, then one dot is probed ("probe") until it is answered as a target or not,
    /// or the time out passes.
    /// </summary>
    public class MotTrialSequenceController : GeneralTrialSequenceController
    {
        private GetResponseStep<bool> _response;

        protected override List<ITrialSequence> BuildSequences()
        {
            MotTaskConfig config = ((MotTrialConfig)trialConfig).taskConfig;
            _response = new GetResponseStep<bool>("Response", Mathf.RoundToInt(config.TimingConfig.trialTimeoutTime * 1000f));
            return new List<ITrialSequence>
            {
                new SimpleSequence("trial").AddEventHandler(responseView)
                    .AddShow("cue").AddWaitSeconds(config.cueingTime).AddHide("cue")
                    .AddShow("track").AddWaitSeconds(config.trackingTime).AddHide("track")
                    .AddShow("probe").AddStep(_response).AddHide("probe")
            };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new SimpleResponseTrialSequenceOutput<bool> { Response = _response.GetResult() };
        }
    }
}

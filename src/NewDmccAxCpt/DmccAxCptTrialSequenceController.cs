using System.Collections.Generic;
using CoreSequence;
using UnityEngine;

namespace NewDmccAxCpt
{
    /// <summary>
    /// One AX-CPT trial as two sequences. "stim" shows the cue for cueDuration, the delay, the
    /// border for borderDuration and then the probe (with the border); with fixedStimDuration the
    /// probe stays up for probeDuration and the trial waits out the rest of response2Timeout,
    /// otherwise the probe goes at the probe answer or after probeDuration. "resp" takes the cue
    /// answer from cue onset until response1Timeout or probe onset, whichever is first, then the
    /// probe answer from probe onset for up to response2Timeout. No answer gives 0, timed out.
    /// </summary>
    public class DmccAxCptTrialSequenceController : GeneralTrialSequenceController
    {
        private DmccAxCptTaskTrialConfig _config => trialConfig as DmccAxCptTaskTrialConfig;

        private GetResponseStep<int> cueResponseStep;
        private GetResponseStep<int> probeResponseStep;

        protected override List<ITrialSequence> BuildSequences()
        {
            DmccAxCptTimingConfig timing = _config.timingConfig;
            var cueOnsetStep = new EmptyStep();
            var probeOnsetStep = new EmptyStep();

            cueResponseStep = new GetResponseStep<int>("Cue", Milliseconds(timing.response1Timeout), false, 0, false);
            probeResponseStep = new GetResponseStep<int>("Probe", Milliseconds(timing.response2Timeout), false, 0, false);

            var stimSequence = new SimpleSequence("stim")
                .AddEventHandler(stimulusView)
                .AddShow("Cue")
                .AddStep(cueOnsetStep)
                .AddWaitSeconds(timing.cueDuration)
                .AddHide("Cue")
                .AddShow("Delay")
                .AddWaitSeconds(timing.delayDuration)
                .AddHide("Delay")
                .AddShow("Border")
                .AddWaitSeconds(timing.borderDuration)
                .AddShow("Probe")
                .AddStep(probeOnsetStep);

            if (timing.fixedStimDuration)
            {
                stimSequence
                    .AddWaitSeconds(timing.probeDuration)
                    .AddHide("Probe")
                    .AddWaitSeconds(Mathf.Max(0, timing.response2Timeout - timing.probeDuration));
            }
            else
            {
                stimSequence
                    .AddWaitForWithTimeOutSeconds(probeResponseStep, timing.probeDuration)
                    .AddHide("Probe");
            }
            stimSequence.AddHide("Border");

            // The cue answer window closes at probe onset even when response1Timeout is longer.
            var responseSequence = new SimpleSequence("resp")
                .AddEventHandler(responseView)
                .AddWaitFor(cueOnsetStep)
                .AddShow("Cue")
                .AddStep(new WhenAnyStep(cueResponseStep, new WaitUntilFinishedStep(probeOnsetStep)))
                .AddHide("Cue")
                .AddWaitFor(probeOnsetStep)
                .AddShow("Probe")
                .AddStep(probeResponseStep)
                .AddHide("Probe");

            return new List<ITrialSequence> { stimSequence, responseSequence };
        }

        /// <summary>
        /// Valid only after BuildSequences, which creates the response steps.
        /// </summary>
        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new DmccAxCptTrialSequenceOutput
            {
                CueResponse = cueResponseStep.GetResult(),
                ProbeResponse = probeResponseStep.GetResult()
            };
        }

        private static int Milliseconds(float seconds)
        {
            return Mathf.RoundToInt(seconds * 1000f);
        }
    }
}

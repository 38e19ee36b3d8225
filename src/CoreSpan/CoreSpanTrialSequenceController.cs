/*
 * Runs one assessment trial as two linked sequences. The stimulus sequence yields "Stim",
 * completes the shared empty step, then waits for the response step. The response sequence waits
 * for that empty step, shows the response view, collects a response with a timeout, and hides the
 * view. ConstructOutput then gathers timing, response and target from the response view, along
 * with whether the response step timed out.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSequence;


namespace CoreSpan
{
    public class CoreSpanTrialSequenceController : GeneralTrialSequenceController
    {
        private CoreSpanTaskTrialConfig _config => trialConfig as CoreSpanTaskTrialConfig;
        private GetResponseStep<int> getResponseStep;

        protected override List<ITrialSequence> BuildSequences()
        {
            EmptyStep _emptyStep = new EmptyStep();
            // The timeout is multiplied by 1000 and rounded, so 7.5 gives 7500.
            getResponseStep = new GetResponseStep<int>("Response",
                Mathf.RoundToInt(_config.timingConfig.trialTimeoutTime*1000));
            SimpleSequence sequence1 = new SimpleSequence("stim").AddEventHandler(stimulusView)
                .AddYield("Stim", 1).AddStep(_emptyStep).AddWaitFor(getResponseStep);
            SimpleSequence sequence2 = new SimpleSequence("resp").AddEventHandler(responseView)
                .AddWaitFor(_emptyStep).AddShow("Resp").AddStep(getResponseStep).AddHide("Resp");

            return new List<ITrialSequence> { sequence1, sequence2 };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            // The response view must implement ICoreSpanResponseSource. Otherwise the cast gives
            // null and the reads below throw.
            ICoreSpanResponseSource responseSource = responseView as ICoreSpanResponseSource;
            return new CoreSpanTrialSequenceOutput
            {
                responseStartTime = responseSource.ResponseStartTime,
                responseSubmitTime = responseSource.ResponseSubmitTime,
                response = responseSource.GetResponse(),
                targetSequence = responseSource.GetSequence(),
                timedOut = getResponseStep.TimedOut
            };
        }
    }
}

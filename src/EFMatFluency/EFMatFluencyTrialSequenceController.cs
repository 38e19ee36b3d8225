/*
 * Runs one fluency trial as two sequences that share a response step. The stimulus sequence waits
 * StimPrepDuration seconds, shows the stimulus, and then completes an empty step that releases the
 * response sequence. The response sequence shows the response view and collects an integer answer.
 * The stimulus sequence then waits on that same response step with a CueDuration timeout before
 * hiding the stimulus, and ConstructOutput reads the answer back from the step.
 */
using System.Collections.Generic;
using CoreSequence;
using UnityEngine;
using Random = UnityEngine.Random;


namespace EFMatFluency
{
    /// <summary>
    /// The Core Sequence that is responsible for running the flow through the stimulus presentation and the trial response
    /// </summary>    
    public class EFMatFluencyTrialSequenceController : GeneralTrialSequenceController
    {
        private GetResponseStep<int> getResponseStep;

        new private EFMatFluencyTrialConfig _config => (EFMatFluencyTrialConfig)trialConfig;
        protected override List<ITrialSequence> BuildSequences()
        {
            var emptyStep = new EmptyStep();
            // ResponseTime is in seconds and becomes milliseconds here; the default 5.0 gives
            // 5000.
            getResponseStep = new GetResponseStep<int>("Response", Mathf.RoundToInt(_config.timingConfig.ResponseTime * 1000f));
            var stimSeq = new SimpleSequence("stim")
                          .AddEventHandler(stimulusView)
                          .AddWaitSeconds(_config.timingConfig.StimPrepDuration)
                          .AddShow("stim")
                          .AddStep(emptyStep)
                          .AddWaitForWithTimeOutSeconds(getResponseStep, _config.timingConfig.CueDuration)
                          .AddHide("stim");


            // AddWaitFor(emptyStep) holds the response view back until the stimulus sequence has
            // shown the stimulus.
            var respSeq = new SimpleSequence("resp")
                         .AddEventHandler(responseView)
                         .AddWaitFor(emptyStep)
                         .AddShow("resp")
                         .AddStep(getResponseStep)
                         .AddHide("resp");

            return new List<ITrialSequence> { stimSeq, respSeq };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            // BuildSequences must have run first, because getResponseStep is created there.
            return new SimpleResponseTrialSequenceOutput<int> { Response = getResponseStep.GetResult() };
        }
    }
}

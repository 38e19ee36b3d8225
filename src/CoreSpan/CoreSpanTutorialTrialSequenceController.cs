/*
 * Splits a tutorial trial into many small named sequences instead of one fixed flow. They cover
 * presenting the stimulus and waiting for it, showing and hiding the response view, and scripted
 * taps on backspace, done, each letter and each digit. Two more sequences end the trial or abort
 * the tutorial. Only showResp contains the response step, so ConstructOutput's timeout flag comes
 * from that sequence. The rest of the output is read from the response view, as in the assessment
 * controller.
 */
using System.Collections.Generic;
using CoreSequence;
using Stimuli;


namespace CoreSpan
{
    public class CoreSpanTutorialTrialSequenceController : GeneralTutorialSequenceController
    {
        public CoreSpanTutorialTrialSequenceController(System.Guid contextId) : base(contextId) { }

        private GetResponseStep<int> getResponseStep;

        protected override List<ITrialSequence> BuildSequences()
        {
            // Created without a timeout argument, unlike the assessment controller's response
            // step.
            getResponseStep = new GetResponseStep<int>("Response");
            // This one yield step is shared, so waitForStim completes when presentStim yields it.
            YieldStep yieldStim = new YieldStep("Stim");

            SimpleSequence presentStim = new SimpleSequence("presentStim").AddEventHandler(stimulusView)
                .AddYield(yieldStim);

            SimpleSequence waitForStim = new SimpleSequence("waitForStim").AddEventHandler(stimulusView)
                .AddWaitFor(yieldStim);

            SimpleSequence showResp = new SimpleSequence("showResp").AddEventHandler(responseView)
                .AddShow("Resp").AddStep(getResponseStep);

            SimpleSequence hideResp = new SimpleSequence("hideResp").AddEventHandler(responseView).AddHide("Resp");

            SimpleSequence tapBackspace = new SimpleSequence("tapBackspace").AddEventHandler(responseView)
                .AddEvent("tapBackspace");

            SimpleSequence tapDone = new SimpleSequence("tapDone").AddEventHandler(responseView)
                .AddEvent("tapDone");

            SimpleSequence endTrial = new SimpleSequence("endTrial").AddEnd();
            // Aborts with this message rather than ending normally, which stops the tutorial.
            SimpleSequence endTask = new SimpleSequence("endTask").AddAbort("Tutorial Ended.");

            List<ITrialSequence> sequences = new List<ITrialSequence>
            {
                presentStim,
                waitForStim,
                showResp,
                hideResp,
                tapBackspace,
                tapDone,
                endTrial,
                endTask
            };

            // Adds tapA to tapZ, covering all 26 letters, including I, O, U and X, which
            // CoreSpanTrialBuilder never generates.
            for (char c = 'A'; c <= 'Z'; c++)
            {
                SimpleSequence tapLetterInput =
                    new SimpleSequence($"tap{c}").AddEventHandler(responseView).AddEvent($"tap{c}");
                sequences.Add(tapLetterInput);
            }

            // Adds tap0 to tap9. The digit 0 is included even though generated sequences use only
            // 1 to 9.
            for (int i = 0; i <= 9; i++)
            {
                SimpleSequence tapNumInput = new SimpleSequence($"tap{i}").AddEventHandler(responseView)
                    .AddEvent($"tap{i}");

                sequences.Add(tapNumInput);
            }

            return sequences;
        }

        /// <summary>
        /// Same output shape as the assessment controller. The response view must implement
        /// ICoreSpanResponseSource.
        /// </summary>
        protected override ITrialSequenceOutput ConstructOutput()
        {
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

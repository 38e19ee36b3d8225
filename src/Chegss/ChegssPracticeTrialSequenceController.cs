/*
 * Builds the two step sequences of a practice trial and turns the captured response into the
 * trial's output. One sequence drives the stimulus view and one drives the response view. The
 * stimulus sequence shows the ITI, then the stimulus, and then reaches an empty step. The response
 * sequence waits on that empty step before it shows the response buttons, and both sequences use
 * the same response step.
 */
using CoreSequence;
using TaskPattern;

namespace Chegss
{
    public class ChegssPracticeTrialSequenceController : GeneralTrialSequenceController
    {
        private GetResponseStep<string> getResponseStep;

        private ChegssTaskTrialConfig _config => (ChegssTaskTrialConfig) trialConfig;

        protected override System.Collections.Generic.List<ITrialSequence> BuildSequences()
        {
            EmptyStep tapScreenStep = new EmptyStep();
            // Kept in a field because ConstructOutput reads its result, so BuildSequences must run
            // first.
            getResponseStep = new GetResponseStep<string>("Response");

            SimpleSequence stim = new SimpleSequence("stim")
                .AddEventHandler(stimulusView)
                .AddShow("ITI")
                .AddWaitSeconds(_config.timingConfig.itiDuration)
                .AddHide("ITI")
                .AddShow("Stim");

            // One wait covers the stimulus duration plus the delay; for example, 1.5 s plus 0.5 s
            // gives 2 s before the tap step is reached.
            stim.AddWaitSeconds(_config.itemConfig.trialConfig.stimulus.duration + _config.timingConfig.stimDelayDuration);
            stim.AddStep(tapScreenStep);
            stim.AddStep(new WhenAnyStep(new ISequenceStep[]
            {
                BasicWaitStep.FromSeconds(_config.itemConfig.trialConfig.stimulus.duration),
                new WaitUntilFinishedStep(getResponseStep)
            }));

            stim.AddHide("Stim").AddWaitFor(getResponseStep);

            SimpleSequence resp = new SimpleSequence("resp")
                .AddEventHandler(responseView)
                .AddWaitFor(tapScreenStep).AddShow("Resp").AddStep(getResponseStep)
                .AddHide("Resp");

            return new System.Collections.Generic.List<ITrialSequence>()
            {
                stim,
                resp
            };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new CoreSequence.SimpleResponseTrialSequenceOutput<string>()
            {
                Response = getResponseStep.GetResult(),
            };
        }
    }
}

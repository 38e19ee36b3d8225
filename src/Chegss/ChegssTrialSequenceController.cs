/*
 * Builds the main trial as two step sequences that drive the stimulus and response views and share
 * two steps. The stimulus sequence plays the ITI, shows noise and stimulus, shows the word after a
 * delay and the image after the stimulus duration. It then reaches an empty tap step, which
 * releases the response sequence to show the buttons. The response step runs in the response
 * sequence, while the stimulus sequence waits on it before hiding noise and word.
 */
using CoreSequence;
using UnityEngine;

namespace Chegss
{
    public class ChegssTrialSequenceController : GeneralTrialSequenceController
    {
        private GetResponseStep<string> getResponseStep;

        private ChegssTaskTrialConfig _config => (ChegssTaskTrialConfig) trialConfig;

        protected override System.Collections.Generic.List<ITrialSequence> BuildSequences()
        {
            EmptyStep tapScreenStep = new EmptyStep();
            // The timeout is rounded to milliseconds, so 8 s gives 8000; zero or a negative
            // timeout passes -1 instead. It is read from the item's own timing config, while the
            // waits below use the trial's timing config.
            getResponseStep = new GetResponseStep<string>("Response",
                _config.itemConfig.timingConfig.responseTimeOutTime > 0
                    ? Mathf.RoundToInt(_config.itemConfig.timingConfig.responseTimeOutTime * 1000)
                    : -1);

            SimpleSequence stim = new SimpleSequence("stim")
                .AddEventHandler(stimulusView)
                .AddShow("ITI")
                .AddWaitSeconds(_config.timingConfig.itiDuration)
                .AddHide("ITI")
                .AddShow("Noise")
                .AddShow("Stim")
                .AddWaitSeconds(_config.timingConfig.stimDelayDuration)
                .AddShow("Word");

            // Example: with stimDelayDuration 0.5 and a stimulus duration of 1, the word appears
            // 0.5 s after the ITI and the image at 1.5 s.
            stim.AddWaitSeconds(_config.itemConfig.trialConfig.stimulus.duration);

            stim.AddShow("Image");
            stim.AddStep(tapScreenStep);
            stim.AddStep(new WhenAnyStep(new ISequenceStep[]
            {
                BasicWaitStep.FromSeconds(_config.itemConfig.trialConfig.stimulus.duration),
                new WaitUntilFinishedStep(getResponseStep)
            }));
            stim.AddHide("Stim");
            // subscribes to the getResponseStep and waiting to be finished - does not have a set time
            stim.AddWaitFor(getResponseStep)
                .AddHide("Noise")
                .AddHide("Word");
            
            SimpleSequence resp = new SimpleSequence("resp")
                .AddEventHandler(responseView)
                .AddWaitFor(tapScreenStep).AddShow("Resp").AddStep(getResponseStep).AddHide("Resp");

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

using System.Collections.Generic;
using CoreSequence;
using UnityEngine;

namespace NewLanneVo
{
    /// <summary>
    /// One Simon trial as two sequences. The stimulus sequence shows the fixation ("ITI") for
    /// itiDuration, then the stimuli ("Stim") until the response step has finished. The response
    /// sequence waits for the stimulus onset, shows the response buttons ("") and asks for an int
    /// response for up to responseTimeoutTime (timing config, seconds); a timeout answers 0.
    /// </summary>
    public class LanneVoTrialSequenceController : GeneralTrialSequenceController
    {
        private LanneVoTaskTrialConfig _config => (LanneVoTaskTrialConfig)trialConfig;

        private GetResponseStep<int> getResponseStep;

        protected override List<ITrialSequence> BuildSequences()
        {
            var onsetStep = new EmptyStep();

            // The timeout is handed over in whole milliseconds, e.g. 2.5 s becomes 2500.
            getResponseStep = new GetResponseStep<int>(
                "Response",
                Mathf.RoundToInt((float)(_config.timingConfig.responseTimeoutTime * 1000)),
                false,
                0,
                false
            );

            var stimSequence = new SimpleSequence("stim")
                .AddEventHandler(stimulusView)
                .AddShow("ITI")
                    .AddWaitSeconds(_config.timingConfig.itiDuration)
                .AddHide("ITI")
                .AddShow("Stim")
                    .AddStep(onsetStep)
                    .AddWaitFor(getResponseStep)
                .AddHide("Stim")
            ;

            var responseSequence = new SimpleSequence("resp")
                .AddEventHandler(responseView)
                .AddWaitFor(onsetStep)
                .AddShow("")
                    .AddStep(getResponseStep)
                .AddHide("")
            ;

            return new List<ITrialSequence>
            {
                stimSequence,
                responseSequence,
            };
        }

        /// <summary>
        /// Reads the response step of the sequences built for this trial.
        /// </summary>
        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new SimpleResponseTrialSequenceOutput<int>
            {
                Response = getResponseStep.GetResult()
            };
        }
    }
}

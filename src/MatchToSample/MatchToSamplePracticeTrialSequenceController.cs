/*
 * Builds the two step sequences for one practice match-to-sample trial and reads the response back
 * afterwards. BuildSequences creates one GetResponseStep that both sequences share: the response
 * sequence runs it, the stim sequence can wait on it, and ConstructOutput reads its result, so
 * BuildSequences must run before ConstructOutput. An EmptyStep links the two sequences and holds
 * back the response buttons until the stimulus delay has passed. The response step is created with
 * a timeout of -1, where the scored trial controller passes a value in milliseconds.
 */
using System.Collections.Generic;
using CoreTP;
using CoreSequence;
using SimpleStimulusResponse.PART;
using Stimuli;
using NewMuri;
using NewMuri.Core;
using UnityEngine;

namespace MatchToSample
{
    public class MatchToSamplePracticeTrialSequenceController : GeneralTrialSequenceController
    {
        private GetResponseStep<string> getResponseStep;
        /// <summary>
        /// This is a hard cast, so a trial config of any other type throws InvalidCastException the
        /// first time it is read.
        /// </summary>
        private MatchToSampleTaskTrialConfig _config
        {
            get => (MatchToSampleTaskTrialConfig) trialConfig;
        }

        protected override List<ITrialSequence> BuildSequences()
        {
            EmptyStep skipStep = new EmptyStep();
            getResponseStep = new GetResponseStep<string>("Response", -1, false, null, false);

            SimpleSequence stimSequence = new SimpleSequence("stim")
                .AddEventHandler(stimulusView)
                .AddShow("ITI",null)
                .AddWaitSeconds(_config.timingConfig.itiDuration)
                .AddHide("ITI")
                .AddShow("Stim", null);

            // Each stimulus adds one wait. With disableResponseDuringStim set, the wait is its
            // duration plus delayDuration; otherwise it is delayDuration alone. For example, a
            // duration of 3 and a delay of 0 give 3 s or 0 s.
            foreach (var stimulus in _config.itemConfig.trialConfig.stimulus)
            {   
                //only one stim per trial, but need to do this for ability to go through multiple stims
                stimSequence
                .AddWaitSeconds(_config.disableResponseDuringStim ? stimulus.duration + _config.timingConfig.delayDuration: _config.timingConfig.delayDuration);
            }
            // skipStep comes after the delay waits, so the response sequence, which waits on it,
            // cannot show "Resp" before they finish.
            stimSequence.AddStep(skipStep);

            if (_config.timingConfig.fixedStimDuration) //2 sec, then black screen until response window is done (default is 8 sec)
            {
                // Display time and timeout come from itemConfig.timingConfig, while the ITI and
                // delay come from the trial's own timingConfig. With 2 and 8, the stimulus shows
                // for 2 s and the sequence then waits 6 s more. Mathf.Max turns a timeout shorter
                // than the display time into a 0 s wait.
                stimSequence.AddWaitSeconds(_config.itemConfig.timingConfig.stimDisplayTime)
                .AddHide("Stim")
                .AddWaitSeconds(Mathf.Max(0,_config.itemConfig.timingConfig.responseTimeOutTime - _config.itemConfig.timingConfig.stimDisplayTime));
            }
            else //response window equals stim duration
            {
                foreach (var stimulus in _config.itemConfig.trialConfig.stimulus)
                {
                    // Each stimulus wait ends at its duration or when the shared response step
                    // finishes, whichever comes first.
                    stimSequence.AddStep(new WhenAnyStep(
                        BasicWaitStep.FromSeconds(stimulus.duration),
                        new WaitUntilFinishedStep(getResponseStep)
                    )); 
                }
                // After hiding the stimulus, the stim sequence still waits for the response step,
                // so it does not end before the response step does.
                stimSequence.AddHide("Stim").AddWaitFor(getResponseStep);
            }

            SimpleSequence responseSequence = new SimpleSequence("resp")
                .AddEventHandler(responseView)
                .AddWaitFor(skipStep)
                .AddShow("Resp",null)
                .AddStep(getResponseStep)
                .AddHide("Resp");

            return new List<ITrialSequence> {
                stimSequence, responseSequence
            };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            // Reads the step stored by BuildSequences.
            return new SimpleResponseTrialSequenceOutput<string>
            {
                Response = getResponseStep.GetResult()
            };
        }
    }
}

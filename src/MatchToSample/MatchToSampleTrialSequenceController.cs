/*
 * Builds the stimulus and response sequences for one scored match-to-sample trial and returns the
 * response as the trial output. One GetResponseStep is shared: the response sequence runs it, the
 * stim sequence may wait on it, and ConstructOutput reads it, so BuildSequences has to run first.
 * An EmptyStep placed after the stimulus delays holds back the response sequence. The response
 * step's timeout is derived from the item's responseTimeOutTime.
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
    public class MatchToSampleTrialSequenceController : GeneralTrialSequenceController
    {
        private GetResponseStep<string> getResponseStep;

        private MatchToSampleTaskTrialConfig _config
        {
            // This is a hard cast; a trial config of another type throws InvalidCastException.
            get => (MatchToSampleTaskTrialConfig) trialConfig;
        }

        protected override List<ITrialSequence> BuildSequences()
        {
            EmptyStep skipStep = new EmptyStep();
            // Seconds become whole milliseconds: 8 s gives 8000, 2.5 s gives 2500, and 0.0004 s
            // rounds to 0.
            getResponseStep = new GetResponseStep<string>("Response", Mathf.RoundToInt(_config.itemConfig.timingConfig.responseTimeOutTime * 1000), false, null, false);
            //set duration so that the event can time out. Default of -1 never times out.

            SimpleSequence stimSequence = new SimpleSequence("stim")
                .AddEventHandler(stimulusView)
                .AddShow("ITI",null)
                .AddWaitSeconds(_config.timingConfig.itiDuration)
                .AddHide("ITI")
                .AddShow("Stim", null);

            // Each stimulus adds one wait: its duration plus delayDuration when
            // disableResponseDuringStim is set, otherwise delayDuration alone. A duration of 3
            // with a delay of 0 gives 3 s or 0 s.
            foreach (var stimulus in _config.itemConfig.trialConfig.stimulus)
            {   
                //only one stim per trial, but need to do this for ability to go through multiple stims
                stimSequence
                .AddWaitSeconds(_config.disableResponseDuringStim ? stimulus.duration + _config.timingConfig.delayDuration: _config.timingConfig.delayDuration);
            }
            // The response sequence waits on this step, so the response buttons appear only after
            // every delay wait above.
            stimSequence.AddStep(skipStep);

            if (_config.timingConfig.fixedStimDuration) //2 sec, then black screen until response window is done (default is 8 sec)
            {
                // Display time and timeout are read from itemConfig.timingConfig, not from the
                // trial timingConfig used for the ITI and delay. With 2 and 8, the stimulus shows
                // for 2 s and then 6 s pass; a timeout below the display time is clamped to a 0 s
                // wait.
                stimSequence.AddWaitSeconds(_config.itemConfig.timingConfig.stimDisplayTime)
                .AddHide("Stim")
                .AddWaitSeconds(Mathf.Max(0,_config.itemConfig.timingConfig.responseTimeOutTime - _config.itemConfig.timingConfig.stimDisplayTime));
            }
            else //response window equals stim duration
            {
                foreach (var stimulus in _config.itemConfig.trialConfig.stimulus)
                {
                    // Each wait ends at the stimulus duration or when the response step finishes,
                    // whichever is first.
                    stimSequence.AddStep(new WhenAnyStep(
                        BasicWaitStep.FromSeconds(stimulus.duration),
                        new WaitUntilFinishedStep(getResponseStep)
                    )); 
                }
                // The stim sequence then waits on the response step, which in this controller
                // carries the timeout set above.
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

/*
 * Builds the tutorial form of a match-to-sample trial as five sequences, returned in this order:
 * stimulus presentation, a "ShowImage" view, the response buttons, a "TutorialStop" view and an
 * end step. No ITI is shown before the stimulus. The shared GetResponseStep has a timeout of -1,
 * and its last constructor argument is true where the trial controllers pass false. Unlike those
 * controllers, the response sequence here has no wait on skipStep.
 */
using System;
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
    public class MatchToSampleTutorialTrialSequenceController : GeneralTutorialSequenceController
    {
        private GetResponseStep<string> getResponseStep;

        private MatchToSampleTaskTrialConfig _config
        {
            // This is a hard cast; a trial config of another type throws InvalidCastException.
            get => (MatchToSampleTaskTrialConfig) trialConfig;
        }

        /// <summary>
        /// The context id goes straight to the base tutorial controller; nothing else is set up
        /// here.
        /// </summary>
        public MatchToSampleTutorialTrialSequenceController(Guid contextId): base(contextId)
        {

        }

        protected override List<ITrialSequence> BuildSequences()
        {
            EmptyStep skipStep = new EmptyStep();
            getResponseStep = new GetResponseStep<string>("Response", -1, false, null, true); 
            SimpleSequence stimSequence = new SimpleSequence("showStim")
                .AddEventHandler(stimulusView)
                .AddShow("Stim", null);

            // Each stimulus adds one wait: its duration plus delayDuration with
            // disableResponseDuringStim, otherwise delayDuration alone.
            foreach (var stimulus in _config.itemConfig.trialConfig.stimulus)
            {   
                //only one stim per trial, but need to do this for ability to go through multiple stims
                stimSequence
                .AddWaitSeconds(_config.disableResponseDuringStim ? stimulus.duration + _config.timingConfig.delayDuration: _config.timingConfig.delayDuration);
            }
            stimSequence.AddStep(skipStep);

            if (_config.timingConfig.fixedStimDuration) //2 sec, then black screen until response window is done (default is 8 sec)
            {
                // Values come from itemConfig.timingConfig. With 2 and 8, the stimulus shows for 2
                // s and the sequence waits 6 s more; Mathf.Max keeps the second wait at 0 or
                // above.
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
                stimSequence.AddHide("Stim").AddWaitFor(getResponseStep);
            }

            // The variable and sequence names differ. This sequence is named "hideStim" and shows
            // "TutorialStop", while proceedSequence is named "showImage" and shows "ShowImage".
            SimpleSequence showImageSequence = new SimpleSequence("hideStim")
                .AddEventHandler(stimulusView)
                .AddShow("TutorialStop", null);

            SimpleSequence responseSequence = new SimpleSequence("showResponseButtons")
                .AddEventHandler(responseView)
                .AddShow("Resp",null)
                .AddStep(getResponseStep)
                .AddHide("Resp");

            // The sequence holds only an EndStep.
            SimpleSequence endSequence = new SimpleSequence("endTrial")
                .AddStep(new EndStep());

            SimpleSequence proceedSequence = new SimpleSequence("showImage")
                .AddEventHandler(stimulusView)
                .AddShow("ShowImage", null);

            // The list order differs from the declaration order: proceedSequence comes second and
            // showImageSequence fourth.
            return new List<ITrialSequence> {
                stimSequence, proceedSequence, responseSequence, showImageSequence, endSequence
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

/*
 * Builds the tutorial trial as five sequences: the stimulus with its timed wait and tap step, an
 * image display, the response buttons around the shared response step, a stop display, and an end
 * step. The stimulus sequence hides the stimulus and then waits on the response step.
 * ConstructOutput returns that step's result, and there is no ITI here.
 */
using System;
using System.Collections.Generic;
using CoreSequence;
using TaskPattern;
using UnityEngine;

namespace Chegss
{
    public class ChegssTutorialTrialSequenceController : GeneralTutorialSequenceController
    {
        private GetResponseStep<string> getResponseStep;

        private ChegssTaskTrialConfig _config => (ChegssTaskTrialConfig) trialConfig;

        public ChegssTutorialTrialSequenceController(Guid contextId) : base(contextId)
        {
        }
        
        protected override List<ITrialSequence> BuildSequences()
        {
            EmptyStep tapScreenStep = new EmptyStep();
            // Passes -1 as the timeout where the main controller passes milliseconds; the other
            // arguments are ones the other controllers leave out.
            getResponseStep = new GetResponseStep<string>("Response", -1, false, null, true);
            
            SimpleSequence showStim = new SimpleSequence("showStim")
                .AddEventHandler(stimulusView)
                .AddShow("Stim");
            // Example: a 2 s duration with a 0.5 s delay waits 2.5 s before the tap step.
            showStim.AddWaitSeconds(_config.itemConfig.trialConfig.stimulus.duration + _config.timingConfig.stimDelayDuration);
            showStim.AddStep(tapScreenStep);
            showStim.AddStep(new WhenAnyStep(new ISequenceStep[]{
                BasicWaitStep.FromSeconds(_config.itemConfig.trialConfig.stimulus.duration),
                new WaitUntilFinishedStep(getResponseStep)}));
            showStim.AddHide("Stim").AddWaitFor(getResponseStep);

            SimpleSequence hideStim = new SimpleSequence("hideStim")
                .AddEventHandler(stimulusView)
                .AddShow("TutorialStop");
            
            // Unlike the other controllers, this sequence shows Resp straight away instead of
            // first waiting on the tap step.
            SimpleSequence showResponseButtons = new SimpleSequence("showResponseButtons")
                .AddEventHandler(responseView)
                .AddShow("Resp")
                .AddStep(getResponseStep)
                .AddHide("Resp");

            SimpleSequence endTrial = new SimpleSequence("endTrial")
                .AddStep(new EndStep());
            
            SimpleSequence showImage = new SimpleSequence("showImage")
                .AddEventHandler(stimulusView)
                .AddShow("ShowImage");

            return new List<ITrialSequence>
            {
                showStim,
                showImage,
                showResponseButtons,
                hideStim, 
                endTrial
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

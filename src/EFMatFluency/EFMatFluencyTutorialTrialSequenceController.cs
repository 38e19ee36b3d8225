/*
 * Sequence controller for fluency tutorial trials. Instead of one fixed flow, it builds separately
 * named sequences for showing and hiding the stimulus and response views, ending the trial,
 * aborting the tutorial, and raising delete, go and numbered tap events on the response view. The
 * response step is given -1 and accepts repeats, and ConstructOutput reports its result as an int
 * response.
 */
using System;
using System.Collections.Generic;
using CoreSequence;
using UnityEngine;
using Random = UnityEngine.Random;


namespace EFMatFluency
{
    /// <summary>
    /// The Core Sequence that is responsible for running the flow through the stimulus presentation and the trial response
    /// </summary>
    public class EFMatFluencyTutorialTrialSequenceController : GeneralTutorialSequenceController
    {
        private GetResponseStep<int> getResponseStep;

        private EFMatFluencyTrialConfig _config => (EFMatFluencyTrialConfig)trialConfig;
        
        public EFMatFluencyTutorialTrialSequenceController(Guid contextId) : base(contextId)
        {
        }

        protected override List<ITrialSequence> BuildSequences()
        {
            // -1 is passed where the main controller passes a millisecond limit, and allowRepeats
            // lets the same step take more than one response.
            getResponseStep = new GetResponseStep<int>("Response", -1, allowRepeats: true);
            var showStimSeq = new SimpleSequence("showStim")
                              .AddEventHandler(stimulusView)
                              .AddShow("stim");

            var hideStimSeq = new SimpleSequence("hideStim")
                              .AddEventHandler(stimulusView)
                              .AddHide("stim");


            // Only the show-response sequence runs the response step; hiding the response view is
            // a separate sequence.
            var showRespSeq = new SimpleSequence("showResponse")
                              .AddEventHandler(responseView)
                              .AddShow("resp")
                              .AddStep(getResponseStep);

            var hideRespSeq = new SimpleSequence("hideResponse")
                              .AddEventHandler(responseView)
                              .AddHide("resp");

            var endTrialSeq = new SimpleSequence("endTrial").AddStep(new EndStep());
            // Aborts with the message "Tutorial ended." instead of ending just the trial as
            // endTrialSeq does.
            var abortSeq = new SimpleSequence("endTask").AddAbort("Tutorial ended.");
            var tapDeleteSeq = new SimpleSequence("tapDel").AddEventHandler(responseView).AddEvent("tapDel");
            // Unlike tapDel, tapGo ends the trial after raising its event.
            var tapGoSeq = new SimpleSequence("tapGo").AddEventHandler(responseView).AddEvent("tapGo").AddStep(new EndStep());
            var seqList = new List<ITrialSequence>
            {
                showStimSeq,
                hideStimSeq,
                showRespSeq,
                hideRespSeq,
                tapDeleteSeq,
                tapGoSeq,
                endTrialSeq,
                abortSeq
            };
            
            // Adds tap1 through tap8, since i runs 0 to 7 and the names use i + 1, for 16
            // sequences in all.
            for (int i = 0; i < 8; i++)
            {
                seqList.Add(new SimpleSequence($"tap{i + 1}").AddEventHandler(responseView).AddEvent($"tap{i + 1}"));
            }
            return seqList;
            
        }
        
        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new SimpleResponseTrialSequenceOutput<int> { Response = getResponseStep.GetResult() };
        }
    }
}

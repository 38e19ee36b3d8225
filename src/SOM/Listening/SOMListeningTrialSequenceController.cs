/*
 * Builds a normal listening trial as two sequences. The stimulus sequence waits for setup, shows
 * and hides the instructions, and starts the trial. The response sequence waits on the stimulus
 * sequence's final step and then collects the response, which becomes the trial output.
 */
using System.Collections.Generic;
using CoreSequence;
using SOM.Core;
using UnityEngine;

namespace SOM.Listening
{
    public class SOMListeningTrialSequenceController : GeneralTrialSequenceController
    {
        /// <summary>
        /// Kept as a field because ConstructOutput reads its result; BuildSequences must run first,
        /// or this is null.
        /// </summary>
        private GetResponseStep<ISomResponseOutput> getResponseStep;
        private SOMListeningTaskTrialConfig _config => (SOMListeningTaskTrialConfig)trialConfig;
        
        protected override List<ITrialSequence> BuildSequences()
        {
            var sequencesList = new List<ITrialSequence>();
            // Empty step that ends the stimulus sequence and acts as the gate the response
            // sequence waits for.
            var stimWaitStep = new EmptyStep();

            getResponseStep = new GetResponseStep<ISomResponseOutput>("Response");

            var stimSequence = new SimpleSequence("stim")
                .AddEventHandler(stimulusView)
                .AddStep(new YieldStep("setupReady"))
                .AddEvent("showInstructions")
                .AddStep(new YieldStep("instructionsDone"))
                .AddEvent("hideInstructions")
                .AddEvent("startTrial")
                .AddStep(stimWaitStep);
            
            var responseSequence = new SimpleSequence("resp")
                .AddEventHandler(responseView)
                .AddWaitFor(stimWaitStep)
                .AddStep(getResponseStep);

            sequencesList.Add(stimSequence);
            sequencesList.Add(responseSequence);
            
            return sequencesList;
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            var result = getResponseStep.GetResult();

            var output = new SimpleResponseTrialSequenceOutput<ISomResponseOutput>
            {
                Response = result,
            };
            return output;
        }
    }
}

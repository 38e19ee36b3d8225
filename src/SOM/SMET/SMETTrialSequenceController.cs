/*
 * Builds the regular trial as two parallel sequences. The stimulus sequence waits for setup and
 * then for the instructions, and then starts the trial. The response sequence collects the answer.
 * The empty step joins the two, so response collection begins only after the startTrial event.
 */
using System.Collections.Generic;
using CoreSequence;
using SOM.Core;

namespace SOM.SMET
{
    public class SMETTrialSequenceController : GeneralTrialSequenceController
    {
        GetResponseStep<ISomResponseOutput> getResponseStep;

        SMETTaskTrialConfig _config => (SMETTaskTrialConfig)trialConfig;

        protected override List<ITrialSequence> BuildSequences()
        {
            var startResponseStep = new EmptyStep();
            // Kept in a field because ConstructOutput reads its result, so BuildSequences must run
            // first.
            getResponseStep = new GetResponseStep<ISomResponseOutput>("Response", -1);

            var stimulusSequence = new SimpleSequence("stim")
                .AddEventHandler(stimulusView)
                .AddStep(new YieldStep("setupReady", 1))
                .AddEvent("showInstructions")
                .AddStep(new YieldStep("instructionsDone", 1))
                .AddEvent("hideInstructions")
                .AddEvent("startTrial")
                .AddStep(startResponseStep);

            var responseSequence = new SimpleSequence("resp")
                .AddEventHandler(responseView)
                .AddWaitFor(startResponseStep)
                .AddStep(getResponseStep);

            return new List<ITrialSequence> 
            { 
                stimulusSequence,
                responseSequence
            };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new SimpleResponseTrialSequenceOutput<ISomResponseOutput>
            {
                Response = getResponseStep.GetResult()
            };
        }
    }
}

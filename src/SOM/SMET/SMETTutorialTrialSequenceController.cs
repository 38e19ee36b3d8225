/*
 * Builds the tutorial's trial as many small named sequences, each doing one thing. Examples are
 * showing instructions, waiting on a stimulus yield, sending a tap or feedback event, ending the
 * trial, or aborting. None is chained to another here. The response is gathered only by the
 * startResponse sequence and read back as the trial output.
 */
using System.Collections.Generic;
using CoreSequence;
using SOM.Core;

namespace SOM.SMET
{
    public class SMETTutorialTrialSequenceController : GeneralTutorialSequenceController
    {
        GetResponseStep<ISomResponseOutput> getResponseStep;

        SMETTaskTrialConfig _config => (SMETTaskTrialConfig)trialConfig;

        /// <summary>
        /// Only forwards the context id to the base controller.
        /// </summary>
        public SMETTutorialTrialSequenceController(System.Guid contextId) : base(contextId)
        {
        }

        protected override List<ITrialSequence> BuildSequences()
        {
            // Created here and read by ConstructOutput, so the sequences must be built before the
            // output is constructed.
            getResponseStep = new GetResponseStep<ISomResponseOutput>("Response", -1);

            //Sequences
            var showInstructionsSequence = new SimpleSequence("showInstructions").AddEventHandler(stimulusView).AddEvent("showInstructions");
            var beginStimSequence        = new SimpleSequence("startStim").AddEventHandler(stimulusView).AddEvent("hideInstructions").AddEvent("startTrial");
            var beginResponseSequence    = new SimpleSequence("startResponse").AddEventHandler(responseView).AddStep(getResponseStep);
            var pauseSequence            = new SimpleSequence("pause").AddEventHandler(stimulusView).AddEvent("pause");
            var unpauseSequence          = new SimpleSequence("unpause").AddEventHandler(stimulusView).AddEvent("unpause");
            var waitForTrialReady        = new SimpleSequence("waitForTrialReady").AddEventHandler(stimulusView).AddStep(new YieldStep("setupReady", 1));
            var waitForStimStart         = new SimpleSequence("waitForStimStart").AddEventHandler(stimulusView).AddStep(new YieldStep("waitForStimStart", 1));
            var waitForStimChange        = new SimpleSequence("waitForStimChange").AddEventHandler(stimulusView).AddStep(new YieldStep("waitForStimChange", 1));
            var waitForStimFinish        = new SimpleSequence("waitForStimFinish").AddEventHandler(stimulusView).AddStep(new YieldStep("waitForStimFinish", 1));
            var endTrialSequence         = new SimpleSequence("endTrial").AddEnd();
            // Unlike endTrial, which ends the trial with AddEnd, this sequence raises an abort
            // carrying a fixed reason.
            var endTaskSequence          = new SimpleSequence("endTask").AddAbort("Tutorial ended.");
            var tapCorrectSequence       = new SimpleSequence("tapCorrect").AddEventHandler(stimulusView).AddEvent("tapCorrect");
            var tapIncorrectSequence     = new SimpleSequence("tapIncorrect").AddEventHandler(stimulusView).AddEvent("tapIncorrect");

            List<ITrialSequence> sequences = new List<ITrialSequence>
            {
                showInstructionsSequence,
                beginStimSequence,
                beginResponseSequence,
                pauseSequence,
                unpauseSequence,
                waitForTrialReady,
                waitForStimStart,
                waitForStimChange,
                waitForStimFinish,
                endTrialSequence,
                endTaskSequence,
                tapCorrectSequence,
                tapIncorrectSequence
            };

            // Adds tap1 through tap20, giving 33 sequences in all. The stimulus adapter lowers
            // each parsed tap number by one, so an id numbered 1 reaches listeners as index 0.
            for (int i = 0; i < 20; ++i)
            {
                sequences.Add(new SimpleSequence($"tap{i + 1}").AddEventHandler(stimulusView).AddEvent($"tap{i + 1}"));
            }

            return sequences;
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

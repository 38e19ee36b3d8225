/*
 * Builds the tutorial trial as a set of small named sequences rather than one fixed chain. Each
 * one emits a single stimulus event, collects the response, waits at a yield point, ends the trial
 * or aborts the task. The stimulus-side sequences go through the stimulus view, whose adapter
 * turns them into task events. The response sequence fills getResponseStep, which ConstructOutput
 * reads.
 */
using CoreSequence;
using SOM.Core;
using System.Collections.Generic;
using UnityEngine;

namespace SOM.Listening
{
    public class SOMListeningTutorialTrialSequenceController : GeneralTutorialSequenceController
    {
        private GetResponseStep<ISomResponseOutput> getResponseStep;
        private SOMListeningTaskTrialConfig _config => (SOMListeningTaskTrialConfig)trialConfig;

        /// <summary>
        /// The context id is passed straight to the base controller.
        /// </summary>
        public SOMListeningTutorialTrialSequenceController(System.Guid contextId) : base(contextId)
        {

        }

        protected override List<ITrialSequence> BuildSequences()
        {
            // Recreated on each build; ConstructOutput reads this instance, so it must run after
            // BuildSequences.
            getResponseStep = new GetResponseStep<ISomResponseOutput>("Response");

            var showInstructions = new SimpleSequence("showInstructions")
                .AddEventHandler(stimulusView)
                .AddEvent("showInstructions");

            var startStim = new SimpleSequence("startStim")
                .AddEventHandler(stimulusView)
                .AddEvent("hideInstructions")
                .AddEvent("startTrial");

            var startResponse = new SimpleSequence("startResponse")
                .AddEventHandler(responseView)
                .AddStep(getResponseStep);

            var pause = new SimpleSequence("pause")
                .AddEventHandler(stimulusView)
                .AddEvent("pause");

            var unpause = new SimpleSequence("unpause")
                .AddEventHandler(stimulusView)
                .AddEvent("unpause");

            // Unlike the main controller, waiting for setup-ready is its own sequence rather than
            // a step before the instructions.
            var waitForTrialReady = new SimpleSequence("waitForTrialReady")
                .AddEventHandler(stimulusView)
                .AddStep(new YieldStep("setupReady"));

            var waitForStimStart = new SimpleSequence("waitForStimStart")
                .AddEventHandler(stimulusView)
                .AddStep(new YieldStep("waitForStimStart"));

            var waitForStimChange = new SimpleSequence("waitForStimChange")
                .AddEventHandler(stimulusView)
                .AddStep(new YieldStep("waitForStimChange"));

            var waitForStimFinish = new SimpleSequence("waitForStimFinish")
                .AddEventHandler(stimulusView)
                .AddStep(new YieldStep("waitForStimFinish"));

            var tapContinue = new SimpleSequence("tapContinue")
                .AddEventHandler(stimulusView)
                .AddEvent("tapContinue");

            // endTrial finishes only the trial, while endTask aborts with a message.
            var endTrial = new SimpleSequence("endTrial").AddEnd();
            var endTask = new SimpleSequence("endTask").AddAbort("Tutorial ended.");

            // List order is only construction order; none of these sequences waits on another
            // here.
            var sequencesList = new List<ITrialSequence>()
            {
                showInstructions,
                startStim,
                startResponse,
                pause,
                unpause,
                waitForTrialReady,
                waitForStimStart,
                waitForStimChange,
                waitForStimFinish,
                tapContinue,
                endTrial,
                endTask,
            };

            // Adds twenty sequences named tap1 to tap20, each emitting the event of the same name;
            // the adapter maps them to button indices 0 to 19, so a twenty-first button would have
            // no tap sequence.
            for (int i = 0; i < 20; i++)
            {
                var tap = new SimpleSequence($"tap{i + 1}")
                                .AddEventHandler(stimulusView)
                                .AddEvent($"tap{i + 1}");
                sequencesList.Add(tap);
            }
            return sequencesList;
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            var output = new SimpleResponseTrialSequenceOutput<ISomResponseOutput>
            {
                Response = getResponseStep.GetResult()
            };
            return output;
        }
    }
}

/*
 * Splits a tutorial trial into eleven small sequences, returned in display order. Each one shows
 * or hides a single element (ITI, cue, delay, probe or response buttons) or ends the trial, and
 * none of them waits on time. The response step, kept in a field, is started when the buttons
 * appear. Before the buttons hide, OverrideResult is called with the config's CorrectTimeOut and
 * CorrectResponse, and ConstructOutput then reads the result. The context id is passed to the base
 * class.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSequence;
using TaskPattern;
using Stimuli;
using NewMuri;


namespace NewDmccCuedTaskSwitching {
    #region Dmcc Cuedtaskswitching Tutorial Trial Sequence Controller
    /// <summary>
    /// The tutorial trial sequence controller class.
    /// </summary>
    public class DmccCuedTaskSwitchingTutorialTrialSequenceController : GeneralTutorialSequenceController
    {
        /// <summary>
        /// Shared by the show-buttons sequence, the override before hiding and ConstructOutput, so
        /// BuildSequences must run before any of them use it.
        /// </summary>
        GetResponseStep<int> getResponseStep;

        /// <summary>
        /// An "as" cast, so a trial config of another type gives null, and the override step then
        /// throws when it reads CorrectTimeOut.
        /// </summary>
        private DmccCuedTaskSwitchingTaskTrialConfig _config => (trialConfig as DmccCuedTaskSwitchingTaskTrialConfig);

        public DmccCuedTaskSwitchingTutorialTrialSequenceController(Guid contextId) : base(contextId) { }
        
        protected override List<ITrialSequence> BuildSequences()
        {
          
            // A timeout of -1 is passed here, unlike the timed controller, which passes the response
            // timeout (responseTimeoutTime) in milliseconds.
            getResponseStep = new GetResponseStep<int>("Response", -1, false, 0, true);

            // Each sequence registers the stimulus view as its event handler so that its Show or
            // Hide name reaches that view.
            var showITIStep = new SimpleSequence("showITI")
                .AddEventHandler(stimulusView)
                .AddShow("ITI");

            var hideITIStep = new SimpleSequence("hideITI")
                .AddEventHandler(stimulusView)
                .AddHide("ITI");

            
            var showStim1Step = new SimpleSequence("showStim1")
                .AddEventHandler(stimulusView)
                .AddShow("Cue");

            var hideStim1Step = new SimpleSequence("hideStim1")
                .AddEventHandler(stimulusView)
                .AddHide("Cue");
            
            
            var showDelayStep = new SimpleSequence("showDelay")
                .AddEventHandler(stimulusView)
                .AddShow("Delay");

            var hideDelayStep = new SimpleSequence("hideDelay")
                .AddEventHandler(stimulusView)
                .AddHide("Delay");

            
            var showStim2Step = new SimpleSequence("showStim2")
                .AddEventHandler(stimulusView)
                .AddShow("Probe");

            var hideStim2Step = new SimpleSequence("hideStim2")
                .AddEventHandler(stimulusView)
                .AddHide("Probe");
            

            // The response step is added after the show, so this sequence shows the buttons and
            // then goes on to collect the response.
            var showResponseButtonsStep = new SimpleSequence("showResponseButtons")
                .AddEventHandler(responseView)
                .AddShow("")
                .AddStep(getResponseStep);

            // The override runs before the hide, so the result ConstructOutput reads is the one
            // set from CorrectTimeOut and CorrectResponse.
            var hideResponseButtonsStep = new SimpleSequence("hideResponseButtons")
                .AddEventHandler(responseView)
                .AddStep(new GeneralSequenceStep((() => { getResponseStep.OverrideResult(_config.CorrectTimeOut, _config.CorrectResponse); })))
                .AddHide("");

            // Kept as its own sequence so the end of the trial is a separate, final entry.
            var endStep = new SimpleSequence("endTrial")
                .AddStep(new EndStep());

            // The list order is show then hide for each element, with the response buttons after
            // the probe and the end step last.
            return new List<ITrialSequence> { showITIStep, hideITIStep, showStim1Step, hideStim1Step, showDelayStep, hideDelayStep, showStim2Step, hideStim2Step, showResponseButtonsStep, hideResponseButtonsStep, endStep };


        }

        
        protected override ITrialSequenceOutput ConstructOutput()
        {
            // The output wraps the response step's result, which the override before hiding has
            // set.
            return new SimpleResponseTrialSequenceOutput<int>() {Response = getResponseStep.GetResult()};
        }

        
    }
    #endregion
}

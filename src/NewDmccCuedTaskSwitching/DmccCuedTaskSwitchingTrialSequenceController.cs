/*
 * Defines one timed trial as two sequences. The stimulus sequence shows the ITI, cue, delay and
 * probe for their configured durations. The response sequence waits for an empty marker step that
 * the stimulus sequence reaches when the probe appears, then shows the response view and collects
 * an int response. getResponseStep is a field so ConstructOutput can read its result, which
 * requires BuildSequences to have run first.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSequence;

namespace NewDmccCuedTaskSwitching {
    #region Dmcc Cuedtaskswitching Trial Sequence Controller
    /// <summary>
    /// 
    ///  Controls the Cuedtaskswitching task sequence
    /// </summary>
    public class DmccCuedTaskSwitchingTrialSequenceController : GeneralTrialSequenceController
    {
        public DmccCuedTaskSwitchingTrialSequenceController() : base() {}
        
        /// <summary>
        /// An "as" cast, so a trial config of another type gives null, and every timing read below
        /// then throws.
        /// </summary>
        private DmccCuedTaskSwitchingTaskTrialConfig _config => (trialConfig as DmccCuedTaskSwitchingTaskTrialConfig);

        GetResponseStep<int> getResponseStep;

        protected override List<ITrialSequence> BuildSequences()
        {
            // This empty step only marks a point in the stimulus sequence that the response
            // sequence waits for.
            var showResponseStep = new EmptyStep();
            
            // the answer window is the configured response timeout
            getResponseStep = new GetResponseStep<int>("Response", Mathf.RoundToInt(_config.timingConfig.responseTimeoutTime * 1000f), false);

            var stimSequence = new SimpleSequence("stim")
                .AddShow("ITI", null)
                .AddWaitSeconds(_config.timingConfig.itiDuration)
                .AddHide("ITI")
                .AddEventHandler(stimulusView)
                .AddShow("Cue", null)
                .AddWaitSeconds(_config.timingConfig.cueDuration)
                .AddHide("Cue")
                .AddShow("Delay", null)
                .AddWaitSeconds(_config.timingConfig.delayDuration)
                .AddHide("Delay")
                .AddShow("Probe", null);

            // The marker sits right after the probe is shown, so the response view opens at the
            // same moment as the probe.
            stimSequence.AddStep(showResponseStep);

            // For example, with a response timeout of 2 s and a probe of 0.5 s, fixed mode shows
            // the probe for 0.5 s and then waits 1.5 s. With a 3 s probe, Mathf.Max clamps the
            // extra wait to 0. Non-fixed mode hides the probe after 0.5 s or as soon as the
            // response finishes, whichever comes first.
            if (_config.timingConfig.fixedStimDuration)
            {
                // Old behavior: fixed probe duration, then timeout is relative
                stimSequence
                    .AddWaitSeconds(_config.timingConfig.probeDuration)
                    .AddHide("Probe")
                    .AddWaitSeconds(Mathf.Max(0, _config.timingConfig.responseTimeoutTime - _config.timingConfig.probeDuration));
            }
            else
            {
                // New behavior: wait until either probeDuration has elapsed
                // or the response is finished
                stimSequence
                    .AddStep(new WhenAnyStep(
                        BasicWaitStep.FromSeconds(_config.timingConfig.probeDuration),
                        new WaitUntilFinishedStep(getResponseStep)
                    ))
                    .AddHide("Probe");
            }

            // The response step times out after responseTimeoutTime converted to milliseconds, for
            // example 2 s becomes 2000.
            var responseSequence = new SimpleSequence("resp")
                .AddEventHandler(responseView)
                .AddWaitFor(showResponseStep)
                .AddShow("")
                .AddStep(getResponseStep)
                .AddHide("");


            return new List<ITrialSequence> { stimSequence, responseSequence };
        }
        
        protected override ITrialSequenceOutput ConstructOutput()
        {
            // The output wraps whatever result the response step holds when the trial ends.
            return new SimpleResponseTrialSequenceOutput<int>() {Response = getResponseStep.GetResult()};
        }
        
        
    }
    #endregion
}

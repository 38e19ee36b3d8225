/*
 * Builds the AX-CPT tutorial's named show, hide and button sequences and gathers the two answers
 * into the trial output. BuildSequences creates the cue and probe response steps shared by the
 * button sequences and read by ConstructOutput, so it must run first. Hiding a set of buttons
 * writes the trial's correct answer into its step before the buttons go.
 */
using System;
using System.Collections.Generic;
using CoreSequence;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Trial controller of the scripted AX-CPT tutorial: each show or hide is a named sequence that
    /// the tutorial script runs when it wants (showCue/hideCue, showDelay/hideDelay,
    /// showBorder/hideBorder, showProbe/hideProbe, showCueResponseButtons/hideCueResponseButtons,
    /// showProbeResponseButtons/hideProbeResponseButtons, endTrial, endTask). Answers have no
    /// timeout, and hiding the buttons sets the answer to the trial's correct one.
    /// </summary>
    public class DmccAxCptTutorialTrialSequenceController : GeneralTutorialSequenceController
    {
        private GetResponseStep<int> cueResponseStep;
        private GetResponseStep<int> probeResponseStep;

        /// <summary>
        /// A plain as-cast, null when the trial config is another type; the hide-button sequences
        /// then fail on reading it. It is read each time a sequence runs, so it follows the current
        /// trial.
        /// </summary>
        private DmccAxCptTaskTrialConfig _config => trialConfig as DmccAxCptTaskTrialConfig;

        public DmccAxCptTutorialTrialSequenceController(Guid contextId) : base(contextId)
        {
        }

        protected override List<ITrialSequence> BuildSequences()
        {
            // Rebuilt on every build; the show and hide sequences of one button set must hold the
            // same step so the override reaches it.
            cueResponseStep = new GetResponseStep<int>("Cue", -1, false, 0, true);
            probeResponseStep = new GetResponseStep<int>("Probe", -1, false, 0, true);

            var sequences = new List<ITrialSequence>();
            // Each key gives a pair on the stimulus view, e.g. "Cue" makes "showCue" and
            // "hideCue".
            foreach (string key in new[] { "Cue", "Delay", "Border", "Probe" })
            {
                sequences.Add(new SimpleSequence("show" + key).AddEventHandler(stimulusView).AddShow(key));
                sequences.Add(new SimpleSequence("hide" + key).AddEventHandler(stimulusView).AddHide(key));
            }

            sequences.Add(new SimpleSequence("showCueResponseButtons").AddEventHandler(responseView)
                .AddShow("Cue")
                .AddStep(cueResponseStep));
            // A cueCorrectResponse of 2 passes (false, 2); a value of 0 or less passes true, the
            // test the probe's CorrectTimeOut uses.
            sequences.Add(new SimpleSequence("hideCueResponseButtons").AddEventHandler(responseView)
                .AddStep(new GeneralSequenceStep(() => cueResponseStep.OverrideResult(_config.cueCorrectResponse <= 0, _config.cueCorrectResponse)))
                .AddHide("Cue"));
            sequences.Add(new SimpleSequence("showProbeResponseButtons").AddEventHandler(responseView)
                .AddShow("Probe")
                .AddStep(probeResponseStep));
            sequences.Add(new SimpleSequence("hideProbeResponseButtons").AddEventHandler(responseView)
                .AddStep(new GeneralSequenceStep(() => probeResponseStep.OverrideResult(_config.CorrectTimeOut, _config.CorrectResponse)))
                .AddHide("Probe"));
            sequences.Add(new SimpleSequence("endTrial").AddEnd());
            sequences.Add(new SimpleSequence("endTask").AddAbort("Tutorial ended."));
            return sequences;
        }

        /// <summary>
        /// A step whose buttons were hidden reports the overridden correct answer.
        /// </summary>
        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new DmccAxCptTrialSequenceOutput
            {
                CueResponse = cueResponseStep.GetResult(),
                ProbeResponse = probeResponseStep.GetResult()
            };
        }
    }
}

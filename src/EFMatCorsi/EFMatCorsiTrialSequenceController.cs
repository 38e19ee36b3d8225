using System.Collections.Generic;
using CoreSequence;
using UnityEngine;

namespace EFMatCorsi
{
    /// <summary>
    /// A Corsi trial: after the demonstration delay each block of the sequence is lit ("cue") for
    /// the stimulus display time, with the between-cue delay after it; after the end-of-demo delay
    /// the board takes taps ("resp") until the sequence's length is tapped or the selection time
    /// runs out.
    /// </summary>
    public class EFMatCorsiTrialSequenceController : GeneralTrialSequenceController
    {
        private GetResponseStep<List<int>> _response;

        private EFMatCorsiTrialConfig _config => (EFMatCorsiTrialConfig)trialConfig;

        protected override List<ITrialSequence> BuildSequences()
        {
            EFMatCorsiTimingConfig timing = _config.timingConfig;
            _response = new GetResponseStep<List<int>>("Response", Mathf.RoundToInt(timing.selectionTime * 1000f));
            var demoDone = new EmptyStep();

            var stim = new SimpleSequence("stim").AddEventHandler(stimulusView).AddWaitSeconds(timing.demoStartDelay);
            foreach (int block in _config.item.sequence)
            {
                stim.AddShow("cue", block).AddWaitSeconds(timing.stimDisplayTime).AddHide("cue").AddWaitSeconds(timing.betweenCueDelay);
            }
            stim.AddWaitSeconds(timing.endDemoDelay).AddStep(demoDone);

            var resp = new SimpleSequence("resp")
                .AddEventHandler(responseView)
                .AddWaitFor(demoDone)
                .AddShow("resp")
                .AddStep(_response)
                .AddHide("resp");

            return new List<ITrialSequence> { stim, resp };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new SimpleResponseTrialSequenceOutput<List<int>> { Response = _response.GetResult() };
        }
    }
}

using System;
using System.Collections.Generic;
using CoreSequence;

namespace EFMatCorsi
{
    /// <summary>
    /// The scripted Corsi tutorial's actions, each a sequence its script runs by name: "cueN"
    /// lights block N, "hideCue" puts it out, "showResponse" opens the board to taps with no time
    /// limit, "tapN" taps block N, "endTrial" ends the trial and "endTask" the tutorial.
    /// </summary>
    public class EFMatCorsiTutorialTrialSequenceController : GeneralTutorialSequenceController
    {
        private GetResponseStep<List<int>> _response;

        public EFMatCorsiTutorialTrialSequenceController(Guid contextId) : base(contextId)
        {
        }

        protected override List<ITrialSequence> BuildSequences()
        {
            _response = new GetResponseStep<List<int>>("Response", -1, allowRepeats: true);
            var sequences = new List<ITrialSequence>
            {
                new SimpleSequence("hideCue").AddEventHandler(stimulusView).AddHide("cue"),
                new SimpleSequence("showResponse").AddEventHandler(responseView).AddShow("resp").AddStep(_response),
                new SimpleSequence("endTrial").AddStep(new EndStep()),
                new SimpleSequence("endTask").AddAbort("Tutorial ended.")
            };
            for (int block = 0; block < EFMatCorsiDataset.NumBlocks; block++)
            {
                sequences.Add(new SimpleSequence($"cue{block}").AddEventHandler(stimulusView).AddHide("cue").AddShow("cue", block));
                sequences.Add(new SimpleSequence($"tap{block}").AddEventHandler(responseView).AddEvent($"tap{block}"));
            }
            return sequences;
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new SimpleResponseTrialSequenceOutput<List<int>> { Response = _response.GetResult() };
        }
    }
}

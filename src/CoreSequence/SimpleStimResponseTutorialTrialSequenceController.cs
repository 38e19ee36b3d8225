using System;
using System.Collections.Generic;

namespace CoreSequence
{
    /// <summary>
    /// Tutorial controller for simple stimulus-response tasks. Named sequences: showITI/hideITI and
    /// showStim/hideStim on the stimulus view ("ITI", "Stim"); showResponseButtons (response view
    /// "" shown, response asked for without timeout) and hideResponseButtons (the result becomes the
    /// trial's correct response, from an ISingleCorrectResponseProvider config, then hidden);
    /// endTrial; endTask (aborts with "Tutorial ended.").
    /// </summary>
    public class SimpleStimResponseTutorialTrialSequenceController<T> : GeneralTutorialSequenceController
    {
        private GetResponseStep<T> getResponseStep;

        public SimpleStimResponseTutorialTrialSequenceController(Guid contextId) : base(contextId)
        {
        }

        protected override List<ITrialSequence> BuildSequences()
        {
            getResponseStep = new GetResponseStep<T>("Response", -1, false, default, true);

            return new List<ITrialSequence>
            {
                new SimpleSequence("showITI").AddEventHandler(stimulusView).AddShow("ITI"),
                new SimpleSequence("hideITI").AddEventHandler(stimulusView).AddHide("ITI"),
                new SimpleSequence("showStim").AddEventHandler(stimulusView).AddShow("Stim"),
                new SimpleSequence("hideStim").AddEventHandler(stimulusView).AddHide("Stim"),
                new SimpleSequence("showResponseButtons").AddEventHandler(responseView).AddShow("").AddStep(getResponseStep),
                new SimpleSequence("hideResponseButtons").AddEventHandler(responseView)
                    .AddStep(new GeneralSequenceStep(AnswerCorrectly))
                    .AddHide(""),
                new SimpleSequence("endTrial").AddEnd(),
                new SimpleSequence("endTask").AddAbort("Tutorial ended."),
            };
        }

        protected override ITrialSequenceOutput ConstructOutput()
        {
            return new SimpleResponseTrialSequenceOutput<T> { Response = getResponseStep.GetResult() };
        }

        private void AnswerCorrectly()
        {
            if (trialConfig is ISingleCorrectResponseProvider<T> provider)
            {
                getResponseStep.OverrideResult(provider.CorrectTimeOut, provider.CorrectResponse);
            }
        }
    }
}

/*
 * Builds the two parallel sequences of one VelveTor trial, sharing an onset step and a response
 * step. The stimulus sequence shows the inter-trial interval, then the stimulus, and hides the
 * stimulus only once the response step finishes. The response sequence waits for the onset step
 * before showing the response view and collecting the response. ConstructOutput reads the response
 * step kept in a field, so it relies on BuildSequences having run first.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSequence;
using UnityEngine.Events;


namespace NewVelveTor
{
    public class VelveTorTrialSequenceController : GeneralTrialSequenceController
    {
		/// <summary>
		/// The explicit cast throws if trialConfig is another type.
		/// </summary>
		private VelveTorTaskTrialConfig _config { get => (VelveTorTaskTrialConfig)trialConfig; }

        /// <summary>
        /// Kept as a field because both BuildSequences and ConstructOutput use it.
        /// </summary>
        private GetResponseStep<int> getResponseStep;

		//==========================================================
		//  <Trial sequences controller>
		//==========================================================
		protected override List<ITrialSequence> BuildSequences()
        {
            var onsetStep = new EmptyStep();

            // The timeout is converted from seconds to rounded milliseconds; for example, 1.5
            // becomes 1500.
            getResponseStep = new GetResponseStep<int>(
                "Response",
                Mathf.RoundToInt((float)(_config.timingConfig.responseTimeoutTime * 1000)),
                false,
                0,
                false
            );
            
            // The stimulus stays shown until the response step completes or times out.
            var stimSequence = new SimpleSequence("stim")
                .AddEventHandler(stimulusView)
                .AddShow("ITI")
                    .AddWaitSeconds(_config.timingConfig.itiDuration)
                .AddHide("ITI")
                .AddShow("Stim")
                    .AddStep(onsetStep)
                    .AddWaitFor(getResponseStep)
                .AddHide("Stim")
            ;

            // Waiting on onsetStep keeps the response view hidden until the stimulus appears.
            var responseSequence = new SimpleSequence("resp")
                .AddEventHandler(responseView)
                .AddWaitFor(onsetStep)
                .AddShow("")
                    .AddStep(getResponseStep)
                .AddHide("")
            ;

			List<ITrialSequence> sequences = new List<ITrialSequence>()
            {
                stimSequence,
                responseSequence,
            };

			return sequences;
        }
        //==========================================================
        //  </Trial sequences controller>
        //==========================================================

        //==========================================================
        //  <Output handling>
        //==========================================================
        protected override ITrialSequenceOutput ConstructOutput()
        {
			var outputData = new SimpleResponseTrialSequenceOutput<int>();
			// Takes the result of the same step instance both sequences ran.
			outputData.Response = getResponseStep.GetResult();
			return outputData;
        }
        //==========================================================
        //  </Output handling>
        //==========================================================
	}
}

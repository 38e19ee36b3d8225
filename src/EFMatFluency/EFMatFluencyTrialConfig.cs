using TaskPattern;
using CoreSequence;
using UnityEngine;
using UnityEngine.Serialization;


namespace EFMatFluency
{
    /// <summary>
	/// Trial configuration for the Fluency task.
	/// </summary>
	public class EFMatFluencyTrialConfig : GeneralTaskTrialConfig
    {
        /// <summary>
        /// Shared by the stimulus sequence for its prep, cue and response timings.
        /// </summary>
        public EFMatFluencyTimingConfig timingConfig;
    }
}

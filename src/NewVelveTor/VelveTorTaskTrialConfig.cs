/*
 * Trial config with timing and the single int correct response.
 */
using UnityEngine;
using TaskPattern;
using CoreSequence;

namespace NewVelveTor
{
	public class VelveTorTaskTrialConfig : GeneralTaskTrialConfig, ISingleCorrectResponseProvider<int>
	{
        public VelveTorTimingConfig timingConfig;
        public int CorrectResponse { get; set; }
        /// <summary>
        /// True when the correct answer is to time out.
        /// </summary>
        public bool CorrectTimeOut { get; set; }
    }
}

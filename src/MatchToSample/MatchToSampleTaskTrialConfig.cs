/*
 * Per-trial settings that the match-to-sample sequence controllers cast their trialConfig to: the
 * item config, the timing config, the response-during-stimulus flag and the expected correct
 * response.
 */
using TaskPattern;
using CoreSequence;
using UnityEngine;
using EFMat;

namespace MatchToSample
{
    public class MatchToSampleTaskTrialConfig : ITaskTrialConfig, ISingleCorrectResponseProvider<string>
    {
        public MatchToSampleItemConfig itemConfig;
        public string CorrectResponse { get; set; }
        public bool CorrectTimeOut { get; set; }
        public MatchToSampleTimingConfig timingConfig;

        public bool disableResponseDuringStim;
    }
}

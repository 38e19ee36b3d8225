/*
 * Carries a trial's feedback state, whether the answer was correct or timed out, with a timing
 * config.
 */
using UnityEngine;
using UnityEngine.UI;
using TaskPattern;

namespace DalbeVia
{
    public class DalbeViaFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public bool isCorrect = false;
        public bool isTimeout = false; 
        public DalbeViaTimingConfig timingConfig;
    }
}

/*
 * Stimulus view settings: timing, the item config for the equation, and a cue time defaulting to
 * 1.
 */
using TaskPattern;
using CoreSequence;
using BGC.Utility;

using System;

namespace EFMatFluency
{  
    [Serializable]
    public class EFMatFluencyStimulusViewConfig : ITaskViewConfig
    {
        public EFMatFluencyTimingConfig timingConfig;
        public EFMatFluencyItemConfig itemConfig;
        public float cueTime = 1.0f;
    }
}

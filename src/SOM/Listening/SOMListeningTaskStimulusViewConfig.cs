/*
 * Stimulus view settings for a listening trial: the mode is fixed to Listening, early fade-out is
 * always off with zero duration, and the instructions, clip sets and buttons come from the current
 * item.
 */
using System.Collections.Generic;
using SOM.Core;
using TaskPattern;
using UnityEngine;

namespace SOM.Listening
{
    public class SOMListeningTaskStimulusViewConfig : ITaskViewConfig, ISomStimulusConfig, ISomListeningStimulusConfig
    {
        public SomTaskType Mode => SomTaskType.Listening;
        public bool IsTutorial { get; set; }
        public SomInstructionsConfig Instructions {get; set;}
        public bool AllowEarlyFadeOut => false;
        public float EarlyFadeOutDuration => 0f;

        public List<SomStimulusClipsInfo> ClipSets { get; set; }
        public List<SomResponseButtonConfig> Buttons { get; set; }
    }
}

/*
 * Per-trial stimulus settings: instructions, clip sets with their delays, and early fade-out,
 * built from the current item and the task config.
 */
using System.Collections.Generic;
using TaskPattern;
using SOM.Core;

namespace SOM.SMET
{
    public class SMETTaskStimulusViewConfig : ITaskViewConfig, ISomStimulusConfig, ISomSmetStimulusConfig
    {
        public SomTaskType Mode => SomTaskType.SMET;
        public bool IsTutorial { get; set; }
        public SomInstructionsConfig Instructions { get; set; }

        public List<SomStimulusClipsInfo> ClipSets { get; set; }
        public float InitialStimulusDelay { get; set; }
        public float BetweenStimuliDelay { get; set; }

        public bool AllowEarlyFadeOut { get; set; }
        public float EarlyFadeOutDuration { get; set; }
    }
}

using SOM.Core;
using TaskPattern;

namespace SOM.MART
{
    /// <summary>
    /// Per-trial MART stimulus: the clip set, and the fade-out when a single tap ends the trial.
    /// </summary>
    public class MARTTaskStimulusViewConfig : ITaskViewConfig, ISomMartStimulusConfig
    {
        public SomTaskType Mode => SomTaskType.MART;
        public bool IsTutorial { get; set; }
        public SomInstructionsConfig Instructions { get; set; }
        public SomStimulusClipsInfo ClipSet { get; set; }
        public bool AllowEarlyFadeOut { get; set; }
        public float EarlyFadeOutDuration { get; set; }
    }
}

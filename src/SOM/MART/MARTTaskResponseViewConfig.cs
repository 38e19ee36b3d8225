using System.Collections.Generic;
using SOM.Core;
using TaskPattern;

namespace SOM.MART
{
    /// <summary>
    /// Per-trial MART answer: the instrument buttons and how many taps the trial asks for.
    /// </summary>
    public class MARTTaskResponseViewConfig : ITaskViewConfig, ISomMartResponseConfig
    {
        public SomTaskType Mode => SomTaskType.MART;
        public bool IsTutorial { get; set; }
        public List<SomResponseButtonConfig> Buttons { get; set; }
        public int ExpectedTapCount { get; set; }
        public bool EndTrialEarlyForSingleTap { get; set; }
        public float FeedbackDuration { get; set; }
    }
}

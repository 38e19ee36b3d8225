/*
 * Per-trial settings for the response view, filled from task-wide timing and labels plus the
 * item's buttons and correct answer. Mode is fixed to SMET, and the task's builder leaves
 * IsTutorial at its default.
 */
using System.Collections.Generic;
using TaskPattern;
using SOM.Core;

namespace SOM.SMET
{
    public class SMETTaskResponseViewConfig : ITaskViewConfig, ISomResponseConfig, ISomSmetResponseConfig
    {
        public SomTaskType Mode => SomTaskType.SMET;
        public bool IsTutorial { get; set; }

        public List<SomResponseButtonConfig> Buttons { get; set; }
        public float FeedbackDuration { get; set; }

        public float ResponseTimeoutDuration { get; set; }

        public bool AllowEarlyResponses { get; set; }

        public string SameButtonLabel { get; set; }
        public string DifferentButtonLabel { get; set; }
        public bool SwapButtons { get; set; }

        public bool CorrectAnswerIsSame { get; set; }
    }
}

/*
 * Controller settings. CreateTasks copies both fields into CoreSpanTasks.
 */
using TaskPattern;

namespace CoreSpan
{
    public class CoreSpanTaskControllerConfig : ITaskControllerConfig
    {
        public CoreSpanTaskControllerViewElements viewElements;
        public CoreSpanTaskConfig taskConfig;
    }
}

using Stimuli;
using System.Collections.Generic;

namespace CoreSessionTimer
{
    /// <summary>
    /// Session timers started by the battery's session-timer stages. The timers are kept as the
    /// stages that started them; ending or aborting a battery clears them.
    /// </summary>
    public class SessionTimerManager
    {
        public static SessionTimerManager Instance { get; } = new SessionTimerManager();

        private readonly List<SessionTimerStageInfo> timers = new List<SessionTimerStageInfo>();

        public IReadOnlyList<SessionTimerStageInfo> Timers => timers;

        public void RunBatteryStage(SessionTimerStageInfo stageInfo) => timers.Add(stageInfo);

        public void ClearAllTimers() => timers.Clear();
    }
}

using BGC.Parameters;

namespace CoreSessionTimer
{
    /// <summary>
    /// The task is repeated, and the session goes on, while a session timer runs.
    /// </summary>
    [PropertyChoiceTitle("Session Timed", "GeneralSessionTimedTaskProperties")]
    public class GeneralSessionTimedTaskProperties : CommonPropertyGroup, ISessionTimedTaskProperties
    {
        public bool ShouldRepeat => SessionTimerManager.Instance.Timers.Count > 0;

        public bool ShouldContinueSession => SessionTimerManager.Instance.Timers.Count > 0;
    }
}

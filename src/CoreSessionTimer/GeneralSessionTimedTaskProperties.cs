using BGC.Parameters;

namespace CoreSessionTimer
{
    /// <summary>
    /// Session timing a timed task fills in when it ends: whether it is to run again and whether the
    /// session goes on (both as the task leaves them; by default it runs once and the session goes
    /// on).
    /// </summary>
    [PropertyChoiceTitle("Session Timed", "GeneralSessionTimedTaskProperties")]
    public class GeneralSessionTimedTaskProperties : CommonPropertyGroup, ISessionTimedTaskProperties
    {
        public bool ShouldRepeat { get; set; }
        public bool ShouldContinueSession { get; set; } = true;
    }
}

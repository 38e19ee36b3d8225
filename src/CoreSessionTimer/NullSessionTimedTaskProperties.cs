using BGC.Parameters;

namespace CoreSessionTimer
{
    /// <summary>
    /// No session timing: the task runs once and the session goes on.
    /// </summary>
    [PropertyChoiceTitle("None", "NullSessionTimedTaskProperties")]
    public class NullSessionTimedTaskProperties : CommonPropertyGroup, ISessionTimedTaskProperties
    {
        public bool ShouldRepeat { get; set; }
        public bool ShouldContinueSession { get; set; } = true;
    }
}

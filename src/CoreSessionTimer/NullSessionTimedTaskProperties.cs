using BGC.Parameters;

namespace CoreSessionTimer
{
    /// <summary>
    /// No session timing: the task runs once and the session goes on.
    /// </summary>
    [PropertyChoiceTitle("None", "NullSessionTimedTaskProperties")]
    public class NullSessionTimedTaskProperties : CommonPropertyGroup, ISessionTimedTaskProperties
    {
        public bool ShouldRepeat => false;
        public bool ShouldContinueSession => true;
    }
}

using BGC.Parameters;

namespace CoreSessionTimer
{
    /// <summary>
    /// The task is not part of a timed session: it runs once.
    /// </summary>
    [PropertyChoiceTitle("None", "NullSessionTimedTaskProperties")]
    public class NullSessionTimedTaskProperties : CommonPropertyGroup, ISessionTimedTaskProperties
    {
        public bool ShouldRepeat => false;

        public bool ShouldContinueSession => false;
    }
}

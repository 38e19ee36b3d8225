using BGC.Parameters;

namespace CoreSessionTimer
{
    /// <summary>
    /// A timed task's link to the battery's session timer: after the task, whether it should run
    /// again and whether the session goes on. Tasks log both flags when they finish.
    /// </summary>
    public interface ISessionTimedTaskProperties : IPropertyGroup
    {
        bool ShouldRepeat { get; set; }
        bool ShouldContinueSession { get; set; }
    }
}

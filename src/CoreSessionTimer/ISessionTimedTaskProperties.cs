using BGC.Parameters;

namespace CoreSessionTimer
{
    /// <summary>
    /// A stage's session-timing choice: what the task decided, when it ended, about the session,
    /// whether the task is to run again and whether the session goes on.
    /// </summary>
    public interface ISessionTimedTaskProperties : IPropertyGroup
    {
        bool ShouldRepeat { get; }
        bool ShouldContinueSession { get; }
    }
}

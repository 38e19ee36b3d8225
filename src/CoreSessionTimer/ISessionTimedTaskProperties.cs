using BGC.Parameters;

namespace CoreSessionTimer
{
    /// <summary>
    /// Whether a task in a timed session is run again, and whether the session goes on, when it
    /// ends.
    /// </summary>
    public interface ISessionTimedTaskProperties : IPropertyGroup
    {
        bool ShouldRepeat { get; }

        bool ShouldContinueSession { get; }
    }
}

using BGC.Parameters;

namespace GoNoGo
{
    /// <summary>
    /// The kind of GoNoGo task a stage runs, with its own settings: the go/no-go task, or the
    /// simple reaction-time variant.
    /// </summary>
    public interface ITaskParameters : IPropertyGroup
    {
    }
}

using System.Collections.Generic;

namespace BGC.Parameters;

/// <summary>
/// An algorithm that controls settings of its task; the task registers them before it runs.
/// </summary>
public interface IControlSource
{
    IReadOnlyList<ControlledParameterTemplate> ControlledParameters { get; }

    void RegisterControlledParameters(List<ControlledParameterTemplate> controlledParameters);
}

using BGC.Scripting;

namespace BGC.Parameters;

/// <summary>
/// A property group that runs a script of its own. InitializeParameters initializes such groups
/// against the battery's variables, lowest InitPriority first; before a battery runs, each tells
/// the rectifier which variables its script declares and reads.
/// </summary>
public interface IBescriptedPropertyGroup : IPropertyGroup
{
    int InitPriority { get; }

    void Initialize(GlobalRuntimeContext globalContext);

    void UpdateStateVarRectifier(InputRectificationContainer rectifier);
}

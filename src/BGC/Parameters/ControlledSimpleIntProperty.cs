namespace BGC.Parameters;

/// <summary>
/// A whole-number setting a difficulty algorithm may control.
/// </summary>
public abstract class ControlledSimpleIntProperty : ControlledPropertyBase<int>
{
}

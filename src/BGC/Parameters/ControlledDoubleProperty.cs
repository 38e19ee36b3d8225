namespace BGC.Parameters;

/// <summary>
/// A number setting a difficulty algorithm may control.
/// </summary>
public abstract class ControlledDoubleProperty : ControlledPropertyBase<double>
{
}

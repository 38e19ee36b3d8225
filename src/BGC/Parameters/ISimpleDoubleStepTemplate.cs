namespace BGC.Parameters;

/// <summary>
/// A list of values a task steps through by index (segment, level, ...).
/// </summary>
public interface ISimpleDoubleStepTemplate : IPropertyGroup
{
    void Initialize();

    double GetValue(int index);
}

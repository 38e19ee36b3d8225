namespace BGC.Parameters;

/// <summary>
/// One setting an algorithm controls, by the name the testing display shows.
/// </summary>
public class ControlledParameterTemplate
{
    public string Name { get; set; }
}

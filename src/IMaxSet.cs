/// <summary>
/// How many trial sets a voice task runs at most.
/// </summary>
public interface IMaxSet : BGC.Parameters.IPropertyGroup
{
    int GetMax();
}

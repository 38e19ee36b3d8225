/// <summary>
/// How many answers a voice trial offers at most.
/// </summary>
public interface IMaxAnswer : BGC.Parameters.IPropertyGroup
{
    int GetMax();
}

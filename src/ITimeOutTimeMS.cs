/// <summary>
/// How long a trial waits for an answer, in ms.
/// </summary>
public interface ITimeOutTimeMS : BGC.Parameters.IPropertyGroup
{
    double GetTimeOutTime();
}

/// <summary>
/// How far to the left or right, in degrees, a stimulus is placed.
/// </summary>
public interface ILRSpatializeAngle : BGC.Parameters.IPropertyGroup
{
    double GetAngle(bool target);
}

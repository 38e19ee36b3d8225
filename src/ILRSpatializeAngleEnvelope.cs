/// <summary>
/// The angle rule a spatialization uses: fixed, controlled or random.
/// </summary>
public interface ILRSpatializeAngleEnvelope : BGC.Parameters.IPropertyGroup
{
    double GetAngle(bool target);
}

// Pending: temporary until the Vision/ Gabor contour task (#14) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in the Vision/ Gabor contour task (#14).
    /// </summary>
    public abstract class GaborContourTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}

// Pending: temporary until Vision/GaborContourTutorialEngine.cs (#14) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in Vision/GaborContourTutorialEngine.cs (#14).
    /// </summary>
    public abstract class GaborContourTutorialStageInfo : GeneralBatteryStageInfo
    {
    }
}

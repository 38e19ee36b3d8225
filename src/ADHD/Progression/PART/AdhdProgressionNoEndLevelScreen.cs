using BGC.Parameters;

namespace ADHD.Progression.PART
{
    /// <summary>
    /// No screen after a stage.
    /// </summary>
    [PropertyChoiceTitle("None", "AdhdProgressionNoEndLevelScreen")]
    public class AdhdProgressionNoEndLevelScreen : CommonPropertyGroup, IAdhdProgressionEndLevelScreenProperties
    {
    }
}

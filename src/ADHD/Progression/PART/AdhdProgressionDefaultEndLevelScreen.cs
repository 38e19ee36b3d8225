using BGC.Parameters;

namespace ADHD.Progression.PART
{
    /// <summary>
    /// After a stage: its items and score, and how many of the step's runs are done.
    /// </summary>
    [PropertyChoiceTitle("Default", "AdhdProgressionDefaultEndLevelScreen")]
    public class AdhdProgressionDefaultEndLevelScreen : CommonPropertyGroup, IAdhdProgressionEndLevelScreenProperties
    {
    }
}

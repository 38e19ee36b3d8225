using BGC.Parameters;

namespace ADHD.Progression.PART
{
    /// <summary>
    /// No screen when the session is complete.
    /// </summary>
    [PropertyChoiceTitle("None", "AdhdProgressionNoEndSessionScreen")]
    public class AdhdProgressionNoEndSessionScreen : CommonPropertyGroup, IAdhdProgressionEndSessionScreenProperties
    {
    }
}

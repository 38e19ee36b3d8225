using BGC.Parameters;

namespace ADHD.Progression.PART
{
    /// <summary>
    /// Once the session is complete: each game's items and score over the session.
    /// </summary>
    [PropertyChoiceTitle("Default", "AdhdProgressionDefaultEndSessionScreen")]
    public class AdhdProgressionDefaultEndSessionScreen : CommonPropertyGroup, IAdhdProgressionEndSessionScreenProperties
    {
    }
}

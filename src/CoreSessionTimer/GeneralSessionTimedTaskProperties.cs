using BGC.Parameters;

namespace CoreSessionTimer
{
    /// <summary>
    /// The task takes part in the battery's session timer, which sets whether it repeats and
    /// whether the session goes on; until then it runs once and the session goes on.
    /// </summary>
    [PropertyChoiceTitle("General", "GeneralSessionTimedTaskProperties")]
    public class GeneralSessionTimedTaskProperties : CommonPropertyGroup, ISessionTimedTaskProperties
    {
        public bool ShouldRepeat { get; set; }
        public bool ShouldContinueSession { get; set; } = true;
    }
}

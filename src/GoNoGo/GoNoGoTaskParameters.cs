using BGC.Parameters;

namespace GoNoGo
{
    /// <summary>
    /// The go/no-go task: collect the items that match the rule, let the others pass, and follow
    /// the navigation cues.
    /// </summary>
    [PropertyChoiceTitle("GoNoGo", "GoNoGoTaskParameters")]
    public class GoNoGoTaskParameters : CommonPropertyGroup, ITaskParameters
    {
    }
}

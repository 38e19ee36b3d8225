using NewMuri.Core;

namespace MNRead
{
    /// <summary>
    /// The old MNRead scene's view, a core task view.
    /// </summary>
    public class MNReadNewTaskControllerViewElements : CoreTaskControllerViewElements
    {
    }
}

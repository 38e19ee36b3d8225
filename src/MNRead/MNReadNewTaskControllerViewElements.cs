using NewMNRead;
using NewMuri.Core;

namespace MNRead
{
    /// <summary>
    /// The old MNRead scene's view, a core task view holding the reading view.
    /// </summary>
    public class MNReadNewTaskControllerViewElements : CoreTaskControllerViewElements
    {
        public NewMNReadViewElements ReadingElements;
    }
}

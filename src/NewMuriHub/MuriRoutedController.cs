using NewMuri.Core;

namespace NewMuriHub
{
    /// <summary>
    /// Base of the controllers of the New MURI task scenes, to which the battery routes a stage
    /// through the scene's entry point; each names its tasks provider and task runner.
    /// </summary>
    public abstract class MuriRoutedController : CoreTaskController
    {
    }
}

using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The settings of a progression sub-battery's controller (SOM or ADHD): the scene that shows
    /// its selection screen and the key its saved progress is kept under.
    /// </summary>
    public interface IProgressionControllerProperties : IPropertyGroup
    {
        string ProgressionSceneName { get; }

        string ProgressSaveKey { get; }
    }
}

namespace Stimuli
{
    /// <summary>
    /// An optional part of the app that a stage needs in order to run.
    /// </summary>
    public enum ModuleType
    {
        ER40
    }
}

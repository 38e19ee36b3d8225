namespace SOM.Core
{
    /// <summary>
    /// How the game scene takes the answer of one trial; the mode says which of the mode configs
    /// it also is.
    /// </summary>
    public interface ISomResponseConfig
    {
        SomTaskType Mode { get; }
        bool IsTutorial { get; }
    }
}

namespace DorbeDex.Popz.Scene
{
    /// <summary>
    /// The difficulty tiers of a Popz scene.
    /// </summary>
    public enum DifficultyClass
    {
        Bronze,
        Silver,
        Gold
    }
}

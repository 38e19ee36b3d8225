namespace CoreNBack
{
    /// <summary>
    /// What the n-back task does when the level reaches a watched difficulty.
    /// </summary>
    public enum CoreNBackDifficultyChangedBehavior
    {
        Continue,
        EndTask
    }
}

namespace CoreNBack
{
    /// <summary>
    /// The rule for a level change: any change, or reaching one of the target levels, given as
    /// integers separated by commas. The controller that applies it is not in this fragment.
    /// </summary>
    public class CoreNBackDifficultyChange
    {
        public string TargetDifficulties;
        public bool TriggerOnAnyChange;
        public CoreNBackDifficultyChangedBehavior DifficultyChangedBehavior;

        /// <summary>
        /// Starts from the given level; returns this.
        /// </summary>
        public CoreNBackDifficultyChange Initialize(int startingDifficulty)
        {
            return this;
        }
    }
}

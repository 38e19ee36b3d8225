using System.Collections.Generic;
using System.Linq;

namespace CoreNBack
{
    /// <summary>
    /// Watches the level: Changed tells whether a new level triggers the rule (any change, or
    /// reaching one of the target levels, given as integers separated by commas).
    /// </summary>
    public class CoreNBackDifficultyChange
    {
        public string TargetDifficulties;
        public bool TriggerOnAnyChange;
        public CoreNBackDifficultyChangedBehavior DifficultyChangedBehavior;

        private int lastDifficulty;

        /// <summary>
        /// Starts watching from the given level; returns this.
        /// </summary>
        public CoreNBackDifficultyChange Initialize(int startingDifficulty)
        {
            lastDifficulty = startingDifficulty;
            return this;
        }

        public bool Changed(int difficulty)
        {
            bool changed = difficulty != lastDifficulty;
            lastDifficulty = difficulty;
            List<int> targets = Algorithm.ParsingUtility.ParseIntList(TargetDifficulties ?? "");
            return changed && (TriggerOnAnyChange || targets.Contains(difficulty));
        }
    }
}

/*
 * Holds one depleting pool per list index, so a sequence length selects its pool. Null lists stay
 * null: Reset skips them, and Pop on such an index throws.
 */
using System.Collections.Generic;
using System.Linq;
using BGC.DataStructures.Generic;

namespace CoreSpan
{
    public class CoreSpanSequences
    {
        private readonly List<DepletableBag<string>> allSequences;

        public CoreSpanSequences(List<List<string>> sequences)
        {
            allSequences = sequences.Select(sequenceList => sequenceList == null
                ? null
                : new DepletableBag<string>(sequenceList)).ToList();
        }

        public void Reset()
        {
            foreach (var bag in allSequences)
            {
                bag?.Reset();
            }
        }

        /// <summary>
        /// The index is the length itself, so the list at index 0 serves length 0.
        /// </summary>
        public string Pop(int sequenceLength)
        {
            return allSequences[sequenceLength].PopNext();
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using BGC.DataStructures.Generic;
using BGC.Utility;
using UnityEngine;

namespace CoreSpan
{
    /// <summary>
    ///     Generates alternating letter-number sequences directly in code
    /// </summary>
    public class CoreSpanTrialBuilder
    {
        /// <summary>
        /// Letters and digits come from separate pools so the output can alternate between the two
        /// kinds.
        /// </summary>
        private DepletableBag<char> letterBag;
        private DepletableBag<char> numberBag;

        public CoreSpanTrialBuilder()
        {
            letterBag = new DepletableBag<char>();
            HashSet<char> excludedLetters = new HashSet<char>
                {'I', 'O', 'U', 'X'}; //Letters I, O, U are not used, X is excluded due to xylophone

            for (char c = 'A'; c <= 'Z'; c++)
            {
                if (!excludedLetters.Contains(c))
                {
                    letterBag.Add(c);
                }
            }

            numberBag = new DepletableBag<char>();
            // Digits are 1 to 9; zero is never generated.
            for (char c = '1'; c <= '9'; c++)
            {
                numberBag.Add(c);
            }
        }


        public string GeneratePattern(int length, string previousSequence)
        {
            // This implementation is a little counter-intuitive. In order to avoid repeating letters or numbers within an offset of 1 (that is, "A9A1", "B1B3", "6C5C" are not possible), a special algorithm is necessary
            // The algorithm depletes each pool "slowly" so there are no repeats within 2 (more punitive than necessary)
            // To prevent symbol collisions when constructing the resulting pattern (that is, "BB" is not allowed, even though it would otherwise follow the 1 digit offset rule),
            //  the pattern is partially sorted at the end, and special behavior occurs when the previous pattern's final digit is the same as this pattern's first digit.

            // Re-add all symbols to the pools (this algorithm)
            letterBag.Reset();
            numberBag.Reset();

            bool patternStartsWithLetter = true;

            // Only an empty previous sequence picks the starting kind at random; otherwise it
            // follows the previous sequence's first symbol.
            if (previousSequence == "")
            {
                patternStartsWithLetter = Random.value <= 0.5f;
            }
            else
            {
                if (char.IsLetter(previousSequence[0]))
                {
                    patternStartsWithLetter = false;
                }
            }

            // Exclude the *other* miss-matched values from this pattern for subsequent ending digits
            // I.e., if the previous pattern ended with "1", don't match that "1" with the next trial's pattern ending "B" with this one. this one should end with "1".
            RemovePatternFromBags(previousSequence);


            // Generate the letter pattern
            int patternLength = (length + (patternStartsWithLetter ? 1 : 0)) / 2;
            List<char> letterPattern = new List<char>(patternLength);

            for (int i = 0; i < patternLength; ++i)
            {
                // Recycle letters if needed
                if (letterBag.Count == 0)
                {
                    // When the pool is empty it is refilled without the letters already in this
                    // pattern, so a letter repeats only after the rest run out.
                    letterBag.Reset();
                    foreach (char c in letterPattern)
                    {
                        letterBag.DepleteValue(c);
                    }
                }
                // Select a letter
                char letter = letterBag.PopNext();
                // Blocking the neighbouring characters stops adjacent values such as "B" then "C"
                // from both being drawn.
                letterBag.DepleteValue((char)(letter + 1));
                letterBag.DepleteValue((char)(letter - 1));
                letterPattern.Add(letter);
            }


            // Generate the number pattern
            patternLength = (length + (patternStartsWithLetter ? 0 : 1)) / 2;
            List<char> numberPattern = new List<char>(patternLength);

            for (int i = 0; i < patternLength; ++i)
            {
                // Recycle numbers if needed
                if (numberBag.Count == 0)
                {
                    numberBag.Reset();
                    foreach (char c in numberPattern)
                    {
                        numberBag.DepleteValue(c);
                    }
                }

                // Select a number
                char number = numberBag.PopNext();
                numberBag.DepleteValue((char)(number + 1));
                numberBag.DepleteValue((char)(number - 1));
                numberPattern.Add(number);
            }

            // The third argument fills BuildPattern's letterFirst parameter.
            return BuildPattern(letterPattern, numberPattern, patternStartsWithLetter);
        }

        private void RemovePatternFromBags(string pattern)
        {
            foreach (char c in pattern)
            {
                if (char.IsLetter(c))
                {
                    letterBag.DepleteValue(c);
                }
                else
                {
                    numberBag.DepleteValue(c);
                }
            }
        }


        private string BuildPattern(List<char> letters, List<char> numbers, bool letterFirst)
        {
            //Need to avoid having sequences of letters/numbers in order
            AntiSortList(letters);
            AntiSortList(numbers);

            string combinedResult = "";

            // Now alternate combining the lists
            while (letters.Count != 0 || numbers.Count != 0)
            {
                // Only the first pass can skip the letter; after that, every pass places a letter
                // before a number.
                if (letterFirst && letters.Count != 0)
                {
                    combinedResult += letters[0].ToString();
                    letters.RemoveAt(0);
                }

                if (numbers.Count != 0)
                {
                    combinedResult += numbers[0].ToString();
                    numbers.RemoveAt(0);
                }

                letterFirst = true;
            }

            return combinedResult;
        }

        /// <summary>
        /// Reorders the list so no element comes directly after its sorted predecessor, for example
        /// "ABC" becomes "ACB".
        /// </summary>
        private void AntiSortList(List<char> charList)
        {
            // Perform an 'anti sort' algorithm by attempting to remove data that would be sorted
            List<char> sortedValues =
                new List<char>(charList.OrderBy(c => c));
            List<char> remainingValues =
                new List<char>(charList);

            charList.Clear();

            // Backtracking can find no order at all, such as for two values, so failure is raised
            // as an exception instead of returning a partial list.
            bool success = AntiSortRecursive(charList, remainingValues, sortedValues);
            if (!success)
            {
                throw new System.Exception("Unexplained lack of generated results");
            }
        }

        private bool AntiSortRecursive(List<char> patternOut,
            List<char> remainingValues, List<char> sortedReference)
        {
            // End state
            if (remainingValues.Count == 0)
            {
                return true;
            }


            List<char> nextRemainingValues =
                new List<char>(remainingValues);

            foreach (char testChar in remainingValues)
            {
                if (TestCharPattern(testChar, patternOut, sortedReference))
                {
                    // Removes the choice for the deeper call and restores it if that branch fails.
                    nextRemainingValues.Remove(testChar);
                    patternOut.Add(testChar);

                    if (AntiSortRecursive(patternOut, nextRemainingValues, sortedReference))
                    {
                        return true;
                    }

                    nextRemainingValues.Add(testChar);
                    patternOut.Remove(testChar);
                }
            }


            return false;
        }

        private bool TestCharPattern(char testChar, List<char> pattern, List<char> sortedReference)
        {
            if (pattern.Count == 0)
            {
                return true;
            }

            int indexInSorted = sortedReference.IndexOf(testChar);

            // The smallest value has no predecessor and may go anywhere.
            if (indexInSorted == 0)
            {
                return true;
            }

            // A value is blocked only if it would directly follow its sorted predecessor.
            if (pattern[pattern.Count - 1] != sortedReference[indexInSorted - 1])
            {
                return true;
            }

            return false;
        }
    }
}

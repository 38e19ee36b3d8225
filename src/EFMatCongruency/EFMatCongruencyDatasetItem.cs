using System;

namespace EFMatCongruency
{
    /// <summary>
    /// One congruency trial of the letter/number rule switch: which property is judged
    /// (letterNumTrialType), the answer's category (letterNumProblemType: a vowel or consonant
    /// letter, an even or odd number) and the two values shown (problemValueStimA, a letter, and
    /// problemValueStimB, a digit). Response A is a vowel or an even number, B a consonant or an odd
    /// number.
    /// </summary>
    [Serializable]
    public class EFMatCongruencyDatasetItem
    {
        public enum StimType
        {
            Shapes = 0,
            Colors,
            LetterNumbers
        }

        public enum FirstAssessment
        {
            Shapes = 0,
            Colors
        }

        public enum LetterNumTrialType
        {
            Letter = 0,
            Number
        }

        public enum LetterNumProblemType
        {
            Vowel = 0,
            Consonant,
            Even,
            Odd
        }

        public LetterNumTrialType letterNumTrialType;
        public string problemValueStimA;
        public string problemValueStimB;

        public LetterNumProblemType letterNumProblemType => letterNumTrialType == LetterNumTrialType.Letter
            ? ("AEIOU".Contains(problemValueStimA.ToUpperInvariant()) ? LetterNumProblemType.Vowel : LetterNumProblemType.Consonant)
            : (int.Parse(problemValueStimB) % 2 == 0 ? LetterNumProblemType.Even : LetterNumProblemType.Odd);

        /// <summary>
        /// The right response: 0 (A) for a vowel or an even number, 1 (B) otherwise.
        /// </summary>
        public int CorrectResponse => letterNumProblemType == LetterNumProblemType.Vowel || letterNumProblemType == LetterNumProblemType.Even ? 0 : 1;
    }
}

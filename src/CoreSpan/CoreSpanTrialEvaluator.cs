/*
 * Scores a typed response against the target string. Evaluate requires exactly the target's digits
 * in ascending order followed by its letters in ascending order, so target "B3A1" expects "13AB".
 * EvaluateLetters and EvaluateNumbers check each half on its own. Ordering is by char value.
 */
using System;
using System.Linq;
using TaskPattern;
using UnityEngine;
namespace CoreSpan {
    public class CoreSpanTrialEvaluator : ITrialEvaluator {
        private readonly string _targetSequence;
        public CoreSpanTrialEvaluator(string targetSequence) {
            if (targetSequence == null) {
                throw new ArgumentNullException(nameof(targetSequence));
            }
            _targetSequence = targetSequence;
        }
        public bool Evaluate(string inputSequence) {
            if (inputSequence == null) {
                throw new ArgumentNullException(nameof(inputSequence));
            }
            // Other characters in the target are dropped when it is ordered.
            bool correct = OrderSequence(_targetSequence).Equals(inputSequence);
            Debug.Log($"RM: Is CoreSpan trial correct? {correct}");
            return correct;
        }

        public bool EvaluateLetters(string inputSequence) {

            // A null or empty input gives false here, while Evaluate throws on null.
            if (String.IsNullOrEmpty(inputSequence)) {
                return false;
            }

            // The input letters keep their typed order and only the target is sorted, so the input
            // must already be ascending. Every non-digit counts as a letter here.
            var orderedInputLetters = new string(inputSequence.Where(c => char.IsDigit(c) == false).ToArray());
            var orderedTargetLetters = new string(_targetSequence.Where(c => char.IsDigit(c) == false).OrderBy(c => c).ToArray());
            Debug.Log(orderedTargetLetters);
            Debug.Log(orderedInputLetters);

            return String.Equals(orderedInputLetters, orderedTargetLetters);
        }

        public bool EvaluateNumbers(string inputSequence) {
            
            if (String.IsNullOrEmpty(inputSequence)) {
                return false;
            }

            // For target "B3A1" this compares against "13": input "13AB" matches, and "31AB" gives
            // "31" and fails.
            var inputNumbers = new string(inputSequence.Where(c => char.IsLetter(c) == false).ToArray()); 
            var orderedTargetNumbers = new string(_targetSequence.Where(c => char.IsLetter(c) == false).OrderBy(c => c).ToArray());
            Debug.Log(orderedTargetNumbers);
            Debug.Log(inputNumbers);

            return String.Equals(inputNumbers, orderedTargetNumbers);
        }

        public string GetTargetSequence() {
            return _targetSequence;
        }
        
        private string OrderSequence(string unorderedSequence) {
            char[] digits = unorderedSequence.Where(char.IsDigit).OrderBy(c => c).ToArray();
            char[] letters = unorderedSequence.Where(char.IsLetter).OrderBy(c => c).ToArray();
            return string.Concat(new string(digits), new string(letters));
        }
    }
}

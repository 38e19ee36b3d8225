/*
 * Tracks one span trial as static shared state: a pattern of stimuli shown in order and then
 * answered in order. A trial runs by filling the public Queued fields, calling ResetForNextPattern
 * and LoadNextPattern, walking the display with HasNextStim and GetNextStim, then feeding each tap
 * to Answer until the pattern is complete or NoAnswer ends it. Answered and ResponseDone carry the
 * outcome to listeners, and the state persists across trials until ResetForNextPattern or ClearAll
 * clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DorbeDex.Popz.Span.New
{
    public static class SpanPattern
    {
        /// <summary>
        /// Raised on every Answer call that reaches the comparison, with the answered stimulus
        /// number and whether it matched; it fires before the answer index advances.
        /// </summary>
        public static event Action<int, bool> Answered;
        /// <summary>
        /// Raised once when the last expected item is matched, and also by NoAnswer, which does not
        /// set ResponseIsDone.
        /// </summary>
        public static event Action ResponseDone;

        /// <summary>
        /// Set by HasNextStim: true only on the call where every stimulus has already been handed
        /// out, that is, when the display index equals the pattern length.
        /// </summary>
        public static bool ShouldDisplayComplexGoSign { get; set; } = false;

        private static List<NewSpanObject> currentPattern = new List<NewSpanObject>();
        private static List<NewSpanObject> currentResponseElements = new List<NewSpanObject>();
        private static float currentAlgorithmProgress = 0;
        public static float QueuedNextAlgorithmProgress = 0;

        /// <summary>
        /// Staging slots for the next pattern; NextPatternQueued tests only QueuedNextPattern, but
        /// LoadNextPattern requires both lists to be non-null.
        /// </summary>
        public static List<NewSpanObject> QueuedNextPattern;
        public static List<NewSpanObject> QueuedResponseElements;
        
        public static int PatternLength => currentPattern.Count;
        public static int ResponseElementsCount => currentResponseElements.Count;

        public static bool ResponseIsDone => responseIsDone;
        public static IEnumerable<NewSpanObject> CurrentResponseElements => currentResponseElements;
        public static IEnumerable<NewSpanObject> CurrentPattern => currentPattern;
        public static bool DistractorsEnabled { get; private set; }
        public static bool ReversalsEnabled { get; private set; }
        public static bool IsReversePattern { get; private set; }
        public static bool NextPatternQueued => QueuedNextPattern != null;
        
        private static int nextDisplayIndex = 0;
        private static int nextAnswerIndex = 0;
        private static bool responseIsDone = false;

        public static void Initialize(bool usingDistractors, bool usingReversals)
        {
            DistractorsEnabled = usingDistractors;
            ReversalsEnabled = usingReversals;
        }

        /// <summary>
        /// Report an answer,-
        /// Will attempt to match to next expected item in current pattern
        /// </summary>
        /// <param name="answer"></param>
        /// <returns>true if correct, else false</returns>
        public static bool Answer(NewSpanObject answer)
        {
            // Covers both an empty pattern and one already fully answered; the log message reads
            // answer.StimNumber, so answer must not be null.
            if (nextAnswerIndex >= currentPattern.Count)
            {
                Debug.LogError($"Should not call Answer when no pattern active (called with {answer.StimNumber})");
                return false;
            }

            bool retVal;

            // In reverse mode answers run from the last item back: with 3 items, answer index 0
            // checks position 2 and index 1 checks position 1.
            if (IsReversePattern)
            {
                retVal = answer.StimNumber == currentPattern[currentPattern.Count - nextAnswerIndex - 1].StimNumber;   
            }
            else
            {
                retVal = answer.StimNumber == currentPattern[nextAnswerIndex].StimNumber;
            }

            Answered?.Invoke((int) answer.StimNumber, retVal);
            
            // A wrong answer leaves nextAnswerIndex unchanged, so the same item stays expected for
            // the next call.
            if (retVal)
            {
                nextAnswerIndex++;

                if (nextAnswerIndex >= currentPattern.Count)
                {
                    responseIsDone = true;
                    ResponseDone?.Invoke();
                }
            }
            
            return retVal;
        }

        public static void NoAnswer()
        {
            ResponseDone?.Invoke();
        }
        
        public static bool HasNextStim()
        {
            bool retVal = nextDisplayIndex < currentPattern.Count;

            ShouldDisplayComplexGoSign = nextDisplayIndex == currentPattern.Count;
            return retVal;
        }

        /// <summary>
        /// Has no bounds check; call HasNextStim first, or an index past the end throws.
        /// </summary>
        public static NewSpanObject GetNextStim()
        {
            var spanObject = currentPattern[nextDisplayIndex];
            nextDisplayIndex++;
            return spanObject;
        }

        public static void ResetDisplayIndex()
        {
            nextDisplayIndex = 0;
        }

        public static void LoadNextPattern()
        {
            if (QueuedNextPattern == null || QueuedResponseElements == null)
            {
                throw new Exception("No pattern queued, cannot load");
            }
            
            // Appends rather than replaces, so call ResetForNextPattern first, or the new items
            // land after the old ones and the indices keep their old positions.
            currentPattern.AddRange(QueuedNextPattern);
            currentResponseElements.AddRange(QueuedResponseElements);
            currentAlgorithmProgress = QueuedNextAlgorithmProgress;
            
            QueuedNextPattern = null;
            QueuedResponseElements = null;
        }
        
        /// <summary>
        /// Replaces only the pattern; response elements and the display and answer indices are left
        /// as they are.
        /// </summary>
        public static void GeneratePreMade(NewSpanObject[] spanObjects)
        {
            // At this point we don't need to specifically worry about reverse mode
            currentPattern.Clear();

            foreach (NewSpanObject n in spanObjects)
            {
                currentPattern.Add(n);
            }
        }
        
        public static void ResetForNextPattern()
        {
            currentPattern.Clear();
            currentResponseElements.Clear();
            currentAlgorithmProgress = 0;

            nextDisplayIndex = 0;
            nextAnswerIndex = 0;
            responseIsDone = false;
        }

        public static void ClearAll()
        {
            ResetForNextPattern();
            
            QueuedNextPattern = null;
            QueuedResponseElements = null;
            QueuedNextAlgorithmProgress = 0;
        }
    }
}

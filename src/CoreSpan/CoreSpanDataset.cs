/*
 * Hands out one trial at a time for one dataset through repeated NextTrial calls. The first call
 * lazily sets up the sequence source and the difficulty algorithm. Each later call sends the
 * previous result to the algorithm, which decides whether another trial follows and at what
 * difficulty. The sequence then comes from the trial builder, the custom list or
 * difficulty-indexed pools, and is split into one item per character. Evaluator is replaced on
 * every trial and holds the current target sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.SequenceType;
using UnityEngine;
using BGC.DataStructures.Generic;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Random = UnityEngine.Random;


namespace CoreSpan
{
    public class CoreSpanDataset
    {
        protected readonly CoreSpanDatasetConfig _config;
        protected IAdaptiveDifficultyAlgorithm _algorithm;
        protected CoreSpanTrialBuilder _trialBuilder;
        protected ISequencesType _sequenceType;
        protected CoreSpanSequences _sequences;
        protected IEnumerable<string> _customSequenceOrder;

        public CoreSpanTrialEvaluator Evaluator { get; private set; }
        
        /// <summary>
        /// Assigned the config's customList by reference, so removing entries here also shrinks the
        /// config's list.
        /// </summary>
        protected List<string> _customSequence = new List<string>();

        public CoreSpanDataset(CoreSpanDatasetConfig config)
        {
            _config = config;
        }

        private CoreSpanTrialEvaluator CreateEvaluator(string targetSequence)
        {
            return new CoreSpanTrialEvaluator(targetSequence);
        }

        /// <summary>
        /// Returns null once the algorithm reports no further trial. On the first call
        /// previousTrialCorrect is ignored, because that call only initializes the algorithm.
        /// </summary>
        public CoreSpanDatasetTrialItemsSet NextTrial(bool previousTrialCorrect, string previousSequence)
        {
            Debug.Log("NextTrial sequence type");
            // First, check whether the sequence type needs to be initialized
            if (_sequenceType == null)
            {
                _sequenceType = _config.SequenceType;

                // The custom list is used only when the sequence type is a
                // CustomCoreSpanSequencesType and a list was given. Otherwise pre-built pools are
                // prepared, unless sequences are generated per trial.
                if (_sequenceType is CustomCoreSpanSequencesType && _config.customList != null)
                {
                    _customSequence = _config.customList;
                }
                else if (!(_sequenceType is NoPredeterminedSequenceType))
                {
                    Debug.Log("init sequence type");

                    _sequenceType.Initialize();

                    // Wraps the per-length lists so that Pop can draw by difficulty.
                    _sequences = new CoreSpanSequences(_sequenceType.Sequences);
                }
                else
                {
                    Debug.Log("nothing");
                }
            }

            if (_trialBuilder == null)
            {
                _trialBuilder = new CoreSpanTrialBuilder() ;
            }


            if (_algorithm == null)
            {
                _algorithm = _config.DifficultyAlgorithm;
                _algorithm.Initialize();
            }
            // otherwise, submit the previous trial result
            else
            {
                // Submit result
                IAdaptiveDifficultyAlgorithm.TrialResult trialResult = previousTrialCorrect
                    ? IAdaptiveDifficultyAlgorithm.TrialResult.Correct
                    : IAdaptiveDifficultyAlgorithm.TrialResult.Incorrect;

                bool hasNextTrial = _algorithm.SubmitTrialResult(trialResult);

                if (!hasNextTrial)
                {
                    return null;
                }
            }

            // Read after the result is submitted, so it reflects the algorithm's update.
            int difficulty = _algorithm.Difficulty;

            string sequence;

            if (_sequenceType is NoPredeterminedSequenceType)
            {
                // Passing the previous sequence lets the builder avoid that trial's symbols.
                sequence = _trialBuilder.GeneratePattern(difficulty, previousSequence);
            }
            else if (_sequenceType is CustomCoreSpanSequencesType && _config.customList != null)
            {
                // Custom sequences are consumed front to back whatever the difficulty. ElementAt
                // throws once the list is empty.
                sequence = _customSequence.ElementAt(0).ToString();
                _customSequence.RemoveAt(0);
            }
            else
            {
                // Difficulty is the pool index itself. For example, difficulty 3 draws from the
                // list at index 3.
                sequence = _sequences.Pop(difficulty);
            }

            //initialize the evaluator
            Evaluator = CreateEvaluator(sequence);

            return CreateTrialItemsSet(sequence);
        }


        /// <summary>
        /// Each character becomes one item. For example, "B4K7" gives B at 0, 4 at 1, K at 2 and 7
        /// at 3.
        /// </summary>
        private CoreSpanDatasetTrialItemsSet CreateTrialItemsSet(string sequence)
        {
            CoreSpanDatasetTrialItemsSet trialItemsSet = new CoreSpanDatasetTrialItemsSet();

            for (int i = 0; i < sequence.Length; i++)
            {
                trialItemsSet.items.Add(CreateItem(sequence.Substring(i, 1), i));
            }

            return trialItemsSet;
        }

        private CoreSpanDatasetItem CreateItem(string stim, int presentOrder)
        {
            return new CoreSpanDatasetItem
            {
                letterNumberString = stim,
                presentOrder = presentOrder
            };
        }
    }
}

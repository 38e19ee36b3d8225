/*
 * Bundles one dataset's difficulty algorithm, its sequence source and optional custom sequences,
 * which are consumed in order.
 */
using BGC.SequenceType;
using System.Collections.Generic;
using Algorithm.AdaptiveDifficultyAlgorithm;


namespace CoreSpan
{
    public class CoreSpanDatasetConfig
    {
        public IAdaptiveDifficultyAlgorithm DifficultyAlgorithm { get; set; }

        public ISequencesType SequenceType { get; set; }

        public List<string> customList;


    }
}

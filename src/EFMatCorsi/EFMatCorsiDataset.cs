using System.Collections.Generic;
using System.Linq;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Stimuli;
using TaskCore;

namespace EFMatCorsi
{
    /// <summary>
    /// Corsi trials over NumBlocks blocks. A fixed list of lengths (practice, remedial, or the
    /// stage's custom trial lengths) runs in order; otherwise each trial's length is the length
    /// algorithm's difficulty, until it is done. Sequences are random blocks without repeats, or the
    /// next custom sequence of that length ("1"-"9" the first nine blocks, letters the next ones).
    /// </summary>
    public class EFMatCorsiDataset : DifficultyAlgorithmControlledDataset<EFMatCorsiDatasetItem>
    {
        public const int NumBlocks = 9;

        private readonly List<string> _customSequences;
        private int _nextCustom;

        public EFMatCorsiDataset(EFMatCorsiDatasetConfig config, IEnumerable<int> fixedLengths = null)
            : base(config.DifficultyAlgorithm as IAdaptiveDifficultyAlgorithm, new DifficultyAlgorithmNoAdditionalTermination())
        {
            _customSequences = (config.SequenceType as CorsiBlocksCustomSequences)?.GetCustomSequencesList() ?? new List<string>();
            fixedLengths ??= (config.DifficultyAlgorithm as CorsiBlocksCustomTrialLength)?.GetCustomLengthTrialList();
            if (fixedLengths != null)
            {
                _customTrials = new Queue<EFMatCorsiDatasetItem>(fixedLengths.Select(CreateItem));
            }
        }

        protected override EFMatCorsiDatasetItem GenerateNextTrial(int difficultyLevel)
        {
            return Algorithm.IsDone ? null : CreateItem(difficultyLevel);
        }

        private EFMatCorsiDatasetItem CreateItem(int length)
        {
            for (int i = 0; i < _customSequences.Count; i++)
            {
                string custom = _customSequences[(_nextCustom + i) % _customSequences.Count];
                if (custom.Length == length)
                {
                    _nextCustom = (_nextCustom + i + 1) % _customSequences.Count;
                    return new EFMatCorsiDatasetItem { sequence = custom.Select(BlockIndex).ToList() };
                }
            }

            return new EFMatCorsiDatasetItem
            {
                sequence = Enumerable.Range(0, NumBlocks).OrderBy(_ => UnityEngine.Random.value).Take(length).ToList()
            };
        }

        private static int BlockIndex(char c)
        {
            return char.IsDigit(c) ? c - '1' : 9 + char.ToUpperInvariant(c) - 'A';
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using TaskCore;

namespace Mot
{
    /// <summary>
    /// The MOT trials, a block at a time: a block at a difficulty (the number of targets) holds
    /// targetsPerBlock trials probing a target and nonTargetsPerBlock probing a non-target, in
    /// random order, each with its own random targets. A practice dataset is one block at the
    /// algorithm's first difficulty; otherwise the block's outcome (right when more of its trials
    /// were right than wrong) moves the algorithm, and blocks follow until it is done.
    /// </summary>
    public class MotDataset : DifficultyAlgorithmControlledDataset<MotTrialConfig>
    {
        private readonly MotTaskConfig _config;
        private readonly Queue<MotTrialConfig> _block = new Queue<MotTrialConfig>();
        private int _blockTrials;
        private int _blockCorrect;

        public MotDataset(MotTaskConfig config, bool practice) : base(config.difficultyAlgorithm, config.difficultyAlgorithmAdditionalTermination)
        {
            _config = config;
            if (practice)
            {
                _customTrials = new Queue<MotTrialConfig>(Block(Algorithm.Difficulty));
            }
        }

        protected override MotTrialConfig GenerateNextTrial(int difficultyLevel)
        {
            if (_block.Count == 0)
            {
                if (Algorithm.IsDone)
                {
                    return null;
                }
                Block(difficultyLevel).ForEach(_block.Enqueue);
            }
            return _block.Dequeue();
        }

        /// <summary>
        /// Counts a trial of the running block; the last one submits the block's outcome.
        /// </summary>
        public void TrialDone(bool correct)
        {
            _blockTrials++;
            _blockCorrect += correct ? 1 : 0;
            if (_block.Count == 0 && _customTrials == null)
            {
                SubmitTrialResult(2 * _blockCorrect > _blockTrials);
                _blockTrials = _blockCorrect = 0;
            }
        }

        private List<MotTrialConfig> Block(int difficulty)
        {
            return Enumerable.Repeat(true, _config.targetsPerBlock).Concat(Enumerable.Repeat(false, _config.nonTargetsPerBlock))
                .OrderBy(_ => UnityEngine.Random.value)
                .Select(probeIsTarget =>
                {
                    List<int> dots = Enumerable.Range(0, _config.numberOfDots).OrderBy(_ => UnityEngine.Random.value).ToList();
                    List<int> targets = dots.Take(difficulty).OrderBy(d => d).ToList();
                    return new MotTrialConfig
                    {
                        difficulty = difficulty,
                        targets = targets,
                        probe = probeIsTarget ? targets[UnityEngine.Random.Range(0, targets.Count)] : dots[difficulty],
                        probeIsTarget = probeIsTarget,
                        taskConfig = _config
                    };
                }).ToList();
        }
    }
}

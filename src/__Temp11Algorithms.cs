// TEMP (issue 11): minimal stand-ins of two adaptive difficulty algorithms that another branch is
// writing; only the members the EFMat tasks here call. Replaced by the real classes at merge.
using System;
using System.Linq;
using BGC.Parameters;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>TEMP: the difficulties listed in Trials, one a trial, then done.</summary>
    public class FixedTrialsDifficultyAlgorithm : CommonPropertyGroup, IAdaptiveDifficultyAlgorithm
    {
        [DisplayInputField("Trials")]
        public string Trials { get; set; }

        private int[] _trials = new int[0];
        private int _index;

        public int Difficulty => _index < _trials.Length ? _trials[_index] : 0;

        public void Initialize()
        {
            _trials = (Trials ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(t => int.Parse(t.Trim())).ToArray();
            _index = 0;
        }

        public void ApplyAlgorithmInput(IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput input) { }

        public bool SubmitTrialResult(bool correct) => ++_index < _trials.Length;

        public bool SubmitTrialResult(IAdaptiveDifficultyAlgorithm.TrialResult result) => SubmitTrialResult(result == IAdaptiveDifficultyAlgorithm.TrialResult.Correct);
    }

    /// <summary>TEMP: one level up after MinimumCorrectToAdvance correct in a row; a life lost (and
    /// one level down) after NumConsecutiveIncorrectToLoseLife wrong in a row; done with no lives
    /// left or after MinCorrectAtMaxDifficultyToStop correct at the top level.</summary>
    public class LivesDifficultyAlgorithm : CommonPropertyGroup, IAdaptiveDifficultyAlgorithm
    {
        [DisplayInputField("NumLives")] public int NumLives { get; set; }
        [DisplayInputField("MinimumDifficulty")] public int MinimumDifficulty { get; set; }
        [DisplayInputField("MaximumDifficulty")] public int MaximumDifficulty { get; set; }
        [DisplayInputField("MinimumCorrectToAdvance")] public int MinimumCorrectToAdvance { get; set; }
        [DisplayInputField("NumConsecutiveIncorrectToLoseLife")] public int NumConsecutiveIncorrectToLoseLife { get; set; }
        [DisplayInputField("MinCorrectAtMaxDifficultyToStop")] public int MinCorrectAtMaxDifficultyToStop { get; set; }

        private int _lives, _correct, _incorrect, _correctAtMax;

        public int Difficulty { get; private set; }

        public void Initialize()
        {
            Difficulty = MinimumDifficulty;
            _lives = NumLives;
            _correct = _incorrect = _correctAtMax = 0;
        }

        public void ApplyAlgorithmInput(IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput input) => Difficulty = input.StartingDifficulty;

        public bool SubmitTrialResult(bool correct)
        {
            if (correct)
            {
                _incorrect = 0;
                if (Difficulty >= MaximumDifficulty)
                {
                    return ++_correctAtMax < MinCorrectAtMaxDifficultyToStop;
                }
                if (++_correct >= MinimumCorrectToAdvance)
                {
                    _correct = 0;
                    Difficulty++;
                }
                return true;
            }

            _correct = 0;
            if (++_incorrect >= NumConsecutiveIncorrectToLoseLife)
            {
                _incorrect = 0;
                Difficulty = Math.Max(MinimumDifficulty, Difficulty - 1);
                return --_lives > 0;
            }
            return true;
        }

        public bool SubmitTrialResult(IAdaptiveDifficultyAlgorithm.TrialResult result) => SubmitTrialResult(result == IAdaptiveDifficultyAlgorithm.TrialResult.Correct);
    }
}

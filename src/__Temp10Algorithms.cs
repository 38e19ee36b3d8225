// TEMP (issue 10): minimal stand-ins for two adaptive difficulty algorithms that another branch
// writes for real (Algorithm.AdaptiveDifficultyAlgorithm). Only the members issue 10's tasks call;
// replace this file with the real classes at merge.
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    /// <summary>
    /// TEMP. Starts at StartingDifficulty; after TrialsPerLevel trials at a level it moves up one
    /// level when at least MinimumCorrectToAdvance were correct (or the level is at or below
    /// AlwaysAdvancedToDifficulty), and otherwise, or past MaximumDifficulty, ends the run.
    /// </summary>
    public abstract class StandardDifficultyProgressionAlgorithm : CommonPropertyGroup, IAdaptiveDifficultyAlgorithm
    {
        [DisplayInputField("StartingDifficulty")] public int StartingDifficulty { get; set; } = 1;
        [DisplayInputField("MaximumDifficulty")] public int MaximumDifficulty { get; set; } = 20;
        [DisplayInputField("TrialsPerLevel")] public int TrialsPerLevel { get; set; } = 2;
        [DisplayInputField("MinimumCorrectToAdvance")] public int MinimumCorrectToAdvance { get; set; } = 1;
        [DisplayInputField("AlwaysAdvancedToDifficulty")] public int AlwaysAdvancedToDifficulty { get; set; }
        [DisplayInputField("ShortCircuiting")] public bool ShortCircuiting { get; set; }

        private int trials;
        private int correct;

        public int Difficulty { get; private set; }

        public void Initialize()
        {
            Difficulty = StartingDifficulty;
            trials = correct = 0;
        }

        public void ApplyAlgorithmInput(IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput input) => Difficulty = input.StartingDifficulty;

        public bool SubmitTrialResult(IAdaptiveDifficultyAlgorithm.TrialResult result) => SubmitTrialResult(result == IAdaptiveDifficultyAlgorithm.TrialResult.Correct);

        public bool SubmitTrialResult(bool wasCorrect)
        {
            trials++;
            correct += wasCorrect ? 1 : 0;
            if (trials < TrialsPerLevel)
            {
                return true;
            }
            bool advance = correct >= MinimumCorrectToAdvance || Difficulty <= AlwaysAdvancedToDifficulty;
            trials = correct = 0;
            if (!advance || Difficulty >= MaximumDifficulty)
            {
                return false;
            }
            Difficulty++;
            return true;
        }
    }

    /// <summary>
    /// TEMP. Trials is a comma-separated list of difficulties, one a trial, used in order; the run
    /// ends after the last.
    /// </summary>
    public abstract class FixedTrialsDifficultyAlgorithm : CommonPropertyGroup, IAdaptiveDifficultyAlgorithm
    {
        [DisplayInputField("Trials")] public string Trials { get; set; } = "";

        private List<int> levels = new List<int>();
        private int index;

        public int Difficulty => index < levels.Count ? levels[index] : 0;

        public void Initialize()
        {
            levels = Trials.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).Select(int.Parse).ToList();
            index = 0;
        }

        public void ApplyAlgorithmInput(IAdaptiveDifficultyAlgorithm.AdaptiveDifficultyAlgorithmInput input)
        {
        }

        public bool SubmitTrialResult(IAdaptiveDifficultyAlgorithm.TrialResult result) => SubmitTrialResult(true);

        public bool SubmitTrialResult(bool wasCorrect) => ++index < levels.Count;
    }
}

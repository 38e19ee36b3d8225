using System.Linq;
using BGC.SequenceType;
using CoreSpan;
using Stimuli;
using Xunit;

public class CoreSpanRuleTests
{
    [Theory]
    [InlineData("B3A1", "13AB", true)]
    [InlineData("B3A1", "1A3B", false)]
    [InlineData("B3A1", "31AB", false)]
    [InlineData("B3A1", "", false)]
    [InlineData("K7", "7K", true)]
    public void CoreSpan_AnswerIsTheDigitsSortedThenTheLettersSorted(string target, string answer, bool correct)
    {
        Assert.Equal(correct, new CoreSpanTrialEvaluator(target).Evaluate(answer));
    }

    [Fact]
    public void CoreSpan_PartialScoresCheckLettersAndDigitsApart()
    {
        var evaluator = new CoreSpanTrialEvaluator("C2A9");
        Assert.True(evaluator.EvaluateNumbers("29CA"));
        Assert.False(evaluator.EvaluateLetters("29CA"));
        Assert.True(evaluator.EvaluateLetters("92AC"));
        Assert.False(evaluator.EvaluateNumbers(""));
    }

    [Fact]
    public void CoreSpan_TrialBuilderAlternatesLettersAndDigitsWithoutIOUXOrZero()
    {
        var builder = new CoreSpanTrialBuilder();
        string previous = "";
        for (int length = 2; length <= 9; length++)
        {
            for (int i = 0; i < 20; i++)
            {
                string pattern = builder.GeneratePattern(length, previous);
                Assert.Equal(length, pattern.Length);
                Assert.DoesNotContain(pattern, c => "IOUX0".Contains(c));
                Assert.All(pattern, c => Assert.True(char.IsDigit(c) || (c >= 'A' && c <= 'Z')));
                for (int k = 1; k < pattern.Length; k++)
                {
                    Assert.NotEqual(char.IsDigit(pattern[k - 1]), char.IsDigit(pattern[k]));
                }
                Assert.Equal(pattern.Length, pattern.Distinct().Count());
                previous = pattern;
            }
        }
    }

    [Fact]
    public void CoreSpan_DifficultyAlgorithmMovesTheSequenceLength()
    {
        var algorithm = TaskScene.StageInfo<CoreSpanTaskStageInfo>().DifficultyAlgorithm as CoreSpanStandardAlgorithm;
        var dataset = new CoreSpanDataset(new CoreSpanDatasetConfig { DifficultyAlgorithm = algorithm, SequenceType = new NoPredeterminedSequences() });
        var lengths = new System.Collections.Generic.List<int>();
        string previous = "";
        // Each call submits the previous trial's result (the first has none). Two trials a length,
        // one right to go up: right, wrong; wrong, right; then two wrong end the run.
        foreach (bool correct in new[] { true, true, false, false, true, false, false })
        {
            CoreSpanDatasetTrialItemsSet trial = dataset.NextTrial(correct, previous);
            if (trial == null)
            {
                break;
            }
            lengths.Add(trial.items.Count);
            previous = dataset.Evaluator.GetTargetSequence();
        }
        Assert.Equal(new[] { 2, 2, 3, 3, 4, 4 }, lengths);
    }
}

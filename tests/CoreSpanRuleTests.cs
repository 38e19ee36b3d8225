/*
 * Tests two CoreSpan pieces without a scene. The evaluator's partial scores judge the letters and
 * the digits of an answer separately against a target. The trial builder's generated patterns must
 * meet the character rules checked below.
 */
using System.Linq;
using BGC.SequenceType;
using CoreSpan;
using Stimuli;
using Xunit;

public class CoreSpanRuleTests
{

    [Fact]
    public void CoreSpan_PartialScoresCheckLettersAndDigitsApart()
    {
        // Target "C2A9": "29CA" passes on digits (2 then 9) but fails on letters (C before A),
        // while "92AC" passes on letters.
        var evaluator = new CoreSpanTrialEvaluator("C2A9");
        Assert.True(evaluator.EvaluateNumbers("29CA"));
        Assert.False(evaluator.EvaluateLetters("29CA"));
        Assert.True(evaluator.EvaluateLetters("92AC"));
        // An empty answer fails the digit check.
        Assert.False(evaluator.EvaluateNumbers(""));
    }

    [Fact]
    public void CoreSpan_TrialBuilderAlternatesLettersAndDigitsWithoutIOUXOrZero()
    {
        var builder = new CoreSpanTrialBuilder();
        string previous = "";
        // Twenty patterns for each length from 2 to 9, each passed the previous pattern.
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
                    // Neighboring characters differ in kind: a digit is always next to a letter.
                    Assert.NotEqual(char.IsDigit(pattern[k - 1]), char.IsDigit(pattern[k]));
                }
                // No character repeats within a pattern.
                Assert.Equal(pattern.Length, pattern.Distinct().Count());
                previous = pattern;
            }
        }
    }
}

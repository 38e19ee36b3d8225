/*
 * Exercises the Algorithm settings classes through their public entry points. Item selectors are
 * initialized and drawn from through Draw, sequence algorithms are enumerated directly, and
 * deviation algorithms are sampled many times. The constraint and the cyclic enumerator are called
 * on their own. Random behaviour is checked by repeating draws and testing properties that must
 * hold on every run: per-cycle counts, run lengths, ranges and sample statistics. Bad settings are
 * expected to throw, some at Initialize and some only on first use, and the last test drives a
 * scripted difficulty translation through setup, context binding and state-variable rectification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Algorithm.ItemSelector;
using Algorithm.RandomDeviationAlgorithm;
using Algorithm.RandomSequenceConstraint;
using Algorithm.SequenceAlgorithm;
using Algorithm.Utilities;
using Xunit;

/// <summary>
/// Rules of the Algorithm settings classes: item selectors, sequence algorithms, random
/// deviations, the max-consecutive constraint and the cyclic enumerator.
/// </summary>
public class AlgorithmRuleTests
{
    /// <summary>
    /// Calls Initialize before every batch of count draws, so each batch starts right after
    /// initialization and returns the items in draw order.
    /// </summary>
    private static List<int> Draw(IItemSelector selector, int count)
    {
        selector.Initialize();
        return Enumerable.Range(0, count).Select(_ => selector.GetNextItem()).ToList();
    }

    /// <summary>
    /// Gives the length of the longest stretch of equal neighbours: 0 for an empty list, otherwise
    /// at least 1. For 1,1,2,2,2 the run goes 1,2,1,2,3, so the result is 3.
    /// </summary>
    private static int LongestRun(IReadOnlyList<int> list)
    {
        int longest = list.Count > 0 ? 1 : 0, run = 1;
        for (var i = 1; i < list.Count; i++)
        {
            run = list[i] == list[i - 1] ? run + 1 : 1;
            longest = Math.Max(longest, run);
        }
        return longest;
    }

    [Fact]
    public void InOrderSelectorWrapsToZeroAfterTheLastItem()
    {
        // Three items and seven draws: after item 2 the index returns to 0, so the seventh draw is
        // 0 again.
        Assert.Equal(new[] { 0, 1, 2, 0, 1, 2, 0 }, Draw(new InOrderItemSelector { UniqueItemsCount = 3 }, 7));
    }

    [Theory]
    [InlineData(false, new[] { 0, 1, 2, 3, 2, 1 })]
    [InlineData(true, new[] { 0, 1, 2, 3, 3, 2, 1, 0 })]
    public void PingPongSelectorTurnsAtBothEndsWithACycleOfNaturalCount(bool repeatEndpoints, int[] cycle)
    {
        // With 4 items the plain cycle 0,1,2,3,2,1 has 2*4-2 = 6 entries because each end is
        // visited once; repeating the endpoints doubles each end, giving 2*4 = 8. Drawing two full
        // cycles also checks the turn at the low end.
        var selector = new PingPongItemSelector { UniqueItemsCount = 4, RepeatEndpoints = repeatEndpoints };

        Assert.Equal(cycle.Length, selector.NaturalCount);
        Assert.Equal(cycle.Concat(cycle), Draw(selector, 2 * cycle.Length));
    }

    [Fact]
    public void RandomWithoutReplacementShowsEveryItemOncePerCycleBeforeAnyRepeat()
    {
        var selector = new RandomWithoutReplacementItemSelector
        {
            UniqueItems = new RandomWithoutReplacementUniqueItemsByCount { UniqueItemsCount = 5 },
            Constraints = new List<IRandomSequenceConstraint>()
        };

        // Fifteen draws are three cycles of NaturalCount 5. Each block of five, once sorted, must
        // be exactly 0 to 4, so no item repeats within a cycle.
        var draws = Draw(selector, 15);

        Assert.Equal(5, selector.NaturalCount);
        for (var cycle = 0; cycle < 3; cycle++)
            Assert.Equal(Enumerable.Range(0, 5), draws.Skip(cycle * 5).Take(5).OrderBy(x => x));
    }

    [Fact]
    public void RandomWithoutReplacementKeepsCountsAndTheMaxConsecutiveConstraint()
    {
        var selector = new RandomWithoutReplacementItemSelector
        {
            UniqueItems = new RandomWithoutReplacementUniqueItemsByAmount { UniqueItemsCount = 2, AmountPerItem = 6 },
            Constraints = new List<IRandomSequenceConstraint> { new MaxConsecutiveConstraint { MaxConsecutive = 2 } }
        };

        // Twelve draws are one full cycle of 2 items times 6 each. The order is random, so 20
        // rounds try the count and run-length checks on many orderings, and the message prints the
        // failing cycle.
        for (var round = 0; round < 20; round++)
        {
            var cycle = Draw(selector, 12);
            Assert.Equal(6, cycle.Count(item => item == 0));
            Assert.True(LongestRun(cycle) <= 2, string.Join(",", cycle));
        }
    }

    [Fact]
    public void RandomWithoutReplacementRefusesOversizedTotalsAndImpossibleConstraints()
    {
        var oversized = new RandomWithoutReplacementItemSelector
        {
            UniqueItems = new RandomWithoutReplacementUniqueItemsByCount { UniqueItemsCount = 1001 },
            Constraints = new List<IRandomSequenceConstraint>()
        };
        // A total of 1001 items is refused by Initialize itself.
        Assert.Throws<InvalidOperationException>(oversized.Initialize);

        var impossible = new RandomWithoutReplacementItemSelector
        {
            UniqueItems = new RandomWithoutReplacementUniqueItemsByAmount { UniqueItemsCount = 1, AmountPerItem = 3 },
            Constraints = new List<IRandomSequenceConstraint> { new MaxConsecutiveConstraint { MaxConsecutive = 1 } }
        };
        // One item three times with a run limit of 1 cannot be arranged. Initialize still
        // succeeds, and the failure only appears on the first GetNextItem.
        impossible.Initialize();
        Assert.Throws<InvalidOperationException>(() => impossible.GetNextItem());
    }

    [Theory]
    [InlineData(new[] { 4 }, 4, true)]
    [InlineData(new[] { 1, 4, 4 }, 4, false)]
    [InlineData(new[] { 4, 4 }, 3, true)]
    public void MaxConsecutiveConstraintRefusesOnlyARunPastTheLimit(int[] history, int candidate, bool allowed)
    {
        // With a limit of 2: history 4 plus candidate 4 makes a run of 2 and is allowed; 1,4,4
        // plus 4 makes a run of 3 and is refused; 4,4 plus 3 starts a new run. The last history
        // entry counts as the most recent.
        Assert.Equal(allowed, new MaxConsecutiveConstraint { MaxConsecutive = 2 }.IsAllowed(candidate, history.ToList()));
    }

    [Fact]
    public void FixedSequenceGivesTheParsedValuesOnEveryPassAndRefusesAnEmptyList()
    {
        // Values are split on commas and newlines and the spaces are dropped. Enumerating twice
        // checks that each pass restarts the same sequence.
        var fixedSequence = new FixedSequenceAlgorithm { Values = "3, 1,\n2" };
        Assert.Equal(new[] { 3, 1, 2 }, fixedSequence.ToList());
        Assert.Equal(new[] { 3, 1, 2 }, fixedSequence.ToList());

        // Only separators and spaces leave no values, which throws on enumeration. ThrowsAny
        // leaves the exception type open.
        Assert.ThrowsAny<Exception>(() => new FixedSequenceAlgorithm { Values = " , " }.ToList());
    }

    [Fact]
    public void ShuffledSequenceKeepsWholeCopiesOfTheValuesInEachBlock()
    {
        // 5 copies over 3 blocks: blocks of 1, 2 and 2 copies.
        var shuffled = new ShuffledSequenceAlgorithm { Values = "1, 2, 3", ValueCopies = 5, NumShuffleBlocks = 3 }.ToList();

        // 3 values times 5 copies give 15 items. With blocks of 1, 2 and 2 copies, the blocks are
        // items 0 to 2, 3 to 8 and 9 to 14, and each holds whole copies once sorted.
        Assert.Equal(15, shuffled.Count);
        Assert.Equal(new[] { 1, 2, 3 }, shuffled.Take(3).OrderBy(x => x));
        Assert.Equal(new[] { 1, 1, 2, 2, 3, 3 }, shuffled.Skip(3).Take(6).OrderBy(x => x));
        Assert.Equal(new[] { 1, 1, 2, 2, 3, 3 }, shuffled.Skip(9).OrderBy(x => x));

        // More blocks than copies: capped at one copy per block.
        Assert.Equal(new[] { 7, 7 }, new ShuffledSequenceAlgorithm { Values = "7", ValueCopies = 2, NumShuffleBlocks = 9 });
        // Zero copies is refused when the sequence is enumerated.
        Assert.ThrowsAny<Exception>(() => new ShuffledSequenceAlgorithm { Values = "1", ValueCopies = 0, NumShuffleBlocks = 1 }.ToList());
    }

    [Fact]
    public void WeightedShuffleKeepsEachValuesCopyCountAndTheRunLimit()
    {
        // Copy counts pair with values by position, giving 7 ones and 3 twos. ValueListSize
        // reports the 2 listed values, not the 10 items.
        var weighted = new WeightedShuffleSequenceAlgorithm { Values = "1, 2", ValueCopies = "7, 3", NumShuffleBlocks = 2 };
        var sequence = weighted.ToList();
        Assert.Equal(7, sequence.Count(v => v == 1));
        Assert.Equal(3, sequence.Count(v => v == 2));
        Assert.Equal(2, weighted.ValueListSize());

        // Equal counts of 4 with MaxRepeatRun 1 force strict alternation, and 10 passes cover
        // several random orders.
        var alternating = new WeightedShuffleSequenceAlgorithm { Values = "1, 2", ValueCopies = "4, 4", NumShuffleBlocks = 1, MaxRepeatRun = 1 };
        for (var pass = 0; pass < 10; pass++)
            Assert.Equal(1, LongestRun(alternating.ToList()));

        // Two values with only one copy count throws.
        Assert.ThrowsAny<Exception>(() => new WeightedShuffleSequenceAlgorithm { Values = "1, 2", ValueCopies = "1", NumShuffleBlocks = 1 }.ToList());
    }

    [Fact]
    public void EveryDeviationIsZeroWhenTheDeviationChanceIsOne()
    {
        var algorithms = new IRandomDeviationAlgorithm[]
        {
            new GaussianRandomDeviation { DeviationChance = 1, StandardDeviation = 5 },
            new ClampedGaussianRandomDeviation { DeviationChance = 1, StandardDeviation = 5, MaxDeviation = 5 },
            new LinearRandomDeviation { DeviationChance = 1, MaxDeviation = 5 },
        };

        // Each algorithm gets 200 samples. With chance 1, every sample must be exactly 0 whatever
        // the spread settings.
        foreach (var algorithm in algorithms)
            Assert.All(Enumerable.Range(0, 200), _ => Assert.Equal(0, algorithm.GetDeviation()));
    }

    [Fact]
    public void GaussianDeviationsScaleWithTheStandardDeviationAndClampToTheMaximum()
    {
        var gaussian = new GaussianRandomDeviation { StandardDeviation = 3 };
        var samples = Enumerable.Range(0, 20000).Select(_ => gaussian.GetDeviation()).ToList();
        // 20000 samples keep the sampling error small. The mean must lie within 0.15 of 0, which
        // is 5% of the standard deviation 3, and the population standard deviation must lie within
        // 2.85 to 3.15.
        var mean = samples.Average();
        Assert.InRange(mean, -0.15, 0.15);
        Assert.InRange(Math.Sqrt(samples.Average(s => (s - mean) * (s - mean))), 2.85, 3.15);

        // A spread of 100 against a limit of 0.5 sends nearly every sample past the limit. Both
        // exact bounds must therefore appear, which shows that clamping returns the bound itself.
        var clamped = new ClampedGaussianRandomDeviation { StandardDeviation = 100, MaxDeviation = 0.5 };
        var clampedSamples = Enumerable.Range(0, 500).Select(_ => clamped.GetDeviation()).ToList();
        Assert.All(clampedSamples, d => Assert.InRange(d, -0.5, 0.5));
        Assert.Contains(0.5, clampedSamples);
        Assert.Contains(-0.5, clampedSamples);
    }

    [Fact]
    public void LinearDeviationSpansBothSidesOfTheAbsoluteMaximum()
    {
        // A negative maximum still gives samples from -2 up to but not including 2. The minimum
        // and maximum over 2000 samples must each come within 0.1 of their end.
        var linear = new LinearRandomDeviation { MaxDeviation = -2 };
        var samples = Enumerable.Range(0, 2000).Select(_ => linear.GetDeviation()).ToList();

        Assert.All(samples, d => Assert.True(d >= -2 && d < 2, d.ToString()));
        Assert.True(samples.Min() < -1.9 && samples.Max() > 1.9);
    }

    [Fact]
    public void SampledDeviationUsesUpEachPoolBeforeRefillingWithoutReplacement()
    {
        // The copies are shuffled together, so a pool's first half sometimes repeats a sample.
        var sampled = new SampledRandomDeviation { Samples = "1, 2\n3", SampleCopies = 2 };
        // The samples 1, 2 and 3 with two copies each make a pool of 6, and each group of 6 draws
        // must use up exactly that pool. With 30 pools, at least one is very likely to put two
        // copies of a sample in its first half.
        var repeatInFirstHalf = false;
        for (var pool = 0; pool < 30; pool++)
        {
            var draws = Enumerable.Range(0, 6).Select(_ => sampled.GetDeviation()).ToList();
            Assert.Equal(new double[] { 1, 1, 2, 2, 3, 3 }, draws.OrderBy(x => x));
            repeatInFirstHalf |= draws.Take(3).Distinct().Count() < 3;
        }
        Assert.True(repeatInFirstHalf);

        // With replacement, the draws are only checked to come from the three samples.
        var replaced = new SampledRandomDeviation { Samples = "1, 2, 3", SampleCopies = 1, Replacement = true };
        Assert.All(Enumerable.Range(0, 100), _ => Assert.Contains(replaced.GetDeviation(), new double[] { 1, 2, 3 }));
    }

    [Theory]
    [InlineData("1, 2", 0)]
    [InlineData("1, two", 1)]
    public void SampledDeviationRefusesBadSettingsOnFirstUse(string samples, int copies)
    {
        // Zero copies, or a sample that is not a number, fail on the first GetDeviation rather
        // than when the properties are set.
        Assert.ThrowsAny<Exception>(() => new SampledRandomDeviation { Samples = samples, SampleCopies = copies }.GetDeviation());
    }

    [Fact]
    public void CyclicEnumeratorRestartsAfterTheLastElement()
    {
        // Three elements and seven draws: after c the enumerator restarts, giving abcabca.
        var cyclic = new CyclicEnumerator(((IEnumerable)new List<string> { "a", "b", "c" }).GetEnumerator());
        Assert.Equal("abcabca", string.Concat(Enumerable.Range(0, 7).Select(_ => cyclic.GetNext<string>())));
    }

    [Fact]
    public void ScriptedDifficultyTranslationRunsItsScriptAndRefusesAVariableOfAnotherType()
    {
        Algorithm.ValueSource.IDifficultyTranslation translation = new Algorithm.ValueSource.ScriptedDifficultyTranslation();
        // The properties are set up, the group is bound to a new runtime context, and then it is
        // initialized. With its default script, the translation gives 3 for difficulty 3 and 10
        // for difficulty 12.
        BGC.Parameters.PropertyGroupExtensions.InitializeProperties(translation);
        ((BGC.Parameters.IBescriptedPropertyGroup)translation).Initialize(new BGC.Scripting.GlobalRuntimeContext());
        translation.Initialize();
        Assert.Equal(3.0, translation.GetValue(3));
        Assert.Equal(10.0, translation.GetValue(12));

        ((Algorithm.ValueSource.ScriptedDifficultyTranslation)translation).Script = "global(\"Level\", \"int\", 0);\nfunction Initialize() { }\nfunction GetValue(difficulty) { return Level + difficulty; }";
        // The new script declares the global Level as int, while the rectifier already holds Level
        // as double from Earlier. Updating the rectifier therefore throws KeyMismatchException.
        var rectifier = new BGC.Parameters.InputRectificationContainer();
        rectifier.AddDependency(new BGC.Scripting.KeyInfo("Level", typeof(double)), "Earlier");
        Assert.Throws<BGC.Parameters.Exceptions.KeyMismatchException>(() =>
            ((BGC.Parameters.IBescriptedPropertyGroup)translation).UpdateStateVarRectifier(rectifier));
    }
}

/*
 * Builds a sequence in which each value appears its own number of times, split over
 * NumShuffleBlocks blocks that are shuffled separately and joined in order. Values and ValueCopies
 * are parallel lists parsed on the first GetSequence call. Each value's copies are spread as
 * evenly as possible across the blocks, and a shuffle decides which blocks get the extra ones.
 * Each block is then shuffled, with retries when needed to keep runs of equal values within
 * MaxRepeatRun.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Algorithm.SequenceAlgorithm;

using BGC.Parameters;
using BGC.Extensions;

[PropertyChoiceTitle("Weighted Shuffle")]
[IntFieldDisplay(nameof(MaxRepeatRun), "Max Repeated Run", 3, 0, int.MaxValue, "")]
public class WeightedShuffleSequenceAlgorithm : SequenceAlgorithmBase
{
    private List<int> parsedValues;
    private List<int> parsedValueCopies;

    [DisplayInputField("Values")]
    public string Values { get; set; }

    [DisplayInputField("ValueCopies")]
    public string ValueCopies { get; set; }

    [DisplayInputField("NumShuffleBlocks")]
    public int NumShuffleBlocks { get; set; }

    [DisplayInputField("MaxRepeatRun")]
    public int MaxRepeatRun { get; set; }

    /// <summary>
    /// Valid only after the first GetSequence call, since parsedValueCopies stays null until
    /// parsing.
    /// </summary>
    public int ValueListSize() => parsedValueCopies.Count;

    private void ParseValues()
    {
        if (NumShuffleBlocks < 1) throw new Exception($"NumShuffleBlocks must be >= 1: {NumShuffleBlocks}");

        parsedValues = ParseList(Values);
        parsedValueCopies = ParseList(ValueCopies);

        if (parsedValues.Count == 0) throw new Exception("No values parsed.");
        if (parsedValues.Count != parsedValueCopies.Count)
            throw new Exception("Values and ValueCopies must have the same number of entries.");
    }

    protected override List<int> GetSequence()
    {
        if (parsedValues == null) ParseValues();

        var blocksPerValue = new List<List<int>>(parsedValues.Count);
        for (var i = 0; i < parsedValues.Count; i++)
        {
            // For example, 5 copies over 3 blocks gives quotient 1 and remainder 2, so the counts
            // are [2, 2, 1] before the shuffle.
            var quotient = parsedValueCopies[i] / NumShuffleBlocks;
            var remainder = parsedValueCopies[i] % NumShuffleBlocks;
            var blockCounts = new List<int>(NumShuffleBlocks);

            for (var block = 0; block < NumShuffleBlocks; block++)
            {
                var count = quotient;
                if (block < remainder) count++;
                blockCounts.Add(count);
            }

            blockCounts.Shuffle();
            blocksPerValue.Add(blockCounts);
        }

        var result = new List<int>(parsedValueCopies.Sum());

        for (var block = 0; block < NumShuffleBlocks; block++)
        {
            var blockList = new List<int>(parsedValues.Count);

            for (var valueIndex = 0; valueIndex < parsedValues.Count; valueIndex++)
            {
                var copies = blocksPerValue[valueIndex][block];
                for (var j = 0; j < copies; j++)
                    blockList.Add(parsedValues[valueIndex]);
            }

            // A limit of 0 turns the check off, and a block no longer than the limit cannot exceed
            // it.
            if (MaxRepeatRun > 0 && MaxRepeatRun < blockList.Count)
            {
                const int maxAttempts = 1000;
                for (var attempt = 0; attempt < maxAttempts; attempt++)
                {
                    blockList.Shuffle();
                    if (!HasExcessiveRun(blockList, MaxRepeatRun)) break;
                    // After 1000 failed shuffles the last order is kept and only a warning is
                    // logged.
                    if (attempt == maxAttempts - 1)
                        UnityEngine.Debug.LogWarning("Could not eliminate consecutive repeats after max attempts.");
                }
            }
            else
            {
                blockList.Shuffle();
            }

            result.AddRange(blockList);
        }

        return result;
    }

    private static bool HasExcessiveRun(List<int> list, int maxRun)
    {
        // A run starts at 1 on the first item: [1, 1, 2, 2, 2] with maxRun 2 reaches 3 at the last
        // item and returns true, while empty and single-item lists return false.
        var currentRun = 1;
        for (var i = 1; i < list.Count; i++)
        {
            currentRun = (list[i] == list[i - 1]) ? currentRun + 1 : 1;
            if (currentRun > maxRun) return true;
        }
        return false;
    }
}

/*
 * Repeats the parsed Values ValueCopies times and shuffles them in blocks: each block is shuffled
 * on its own, and the blocks are joined in order. Values are parsed and validated on the first
 * GetSequence call, and later calls reuse them but reshuffle.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Algorithm.SequenceAlgorithm;

using BGC.Parameters;
using BGC.Extensions;

[PropertyChoiceTitle("Shuffled")]
public class ShuffledSequenceAlgorithm : SequenceAlgorithmBase
{
    private List<int> parsedValues;

    [DisplayInputField("Values")]
    public string Values { get; set; }

    [DisplayInputField("ValueCopies")]
    public int ValueCopies { get; set; }

    [DisplayInputField("NumShuffleBlocks")]
    public int NumShuffleBlocks { get; set; }

    private void ParseValues()
    {
        if (ValueCopies < 1) throw new Exception($"SampleCopies must be >= 1: {ValueCopies}");
        if (NumShuffleBlocks < 1) throw new Exception($"NumShuffleBlocks must be >= 1: {NumShuffleBlocks}");

        parsedValues = ParseList(Values);
        if (parsedValues.Count == 0) throw new Exception("No values parsed.");
    }

    protected override List<int> GetSequence()
    {
        if (parsedValues == null) ParseValues();

        // Capping blocks at ValueCopies keeps at least one copy in every block, so 2 copies with 5
        // requested blocks gives 2 blocks.
        var blocks = Math.Clamp(NumShuffleBlocks, 1, ValueCopies);
        var baseCopiesPerBlock = ValueCopies / blocks;
        var remainder = ValueCopies % blocks;
        var distributionCounter = 0;

        var result = new List<int>(parsedValues.Count * ValueCopies);

        for (var block = 0; block < blocks; block++)
        {
            var copiesForThisBlock = baseCopiesPerBlock;
            // Spreads the leftover copies evenly: 5 copies over 3 blocks gives base 1 and
            // remainder 2, and the counter runs 2, then 4→1, then 3→0, giving blocks of 1, 2 and 2
            // copies.
            distributionCounter += remainder;
            if (distributionCounter >= blocks)
            {
                copiesForThisBlock++;
                distributionCounter -= blocks;
            }

            var blockList = new List<int>(parsedValues.Count * copiesForThisBlock);
            for (var i = 0; i < copiesForThisBlock; i++)
                blockList.AddRange(parsedValues);

            blockList.Shuffle();
            result.AddRange(blockList);
        }

        return result;
    }
}

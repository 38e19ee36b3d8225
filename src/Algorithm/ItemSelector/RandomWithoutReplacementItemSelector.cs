/*
 * Draws item indices so each item appears exactly its configured number of times per cycle, in an
 * order shaped by the Constraints list. Initialize reads the per-item counts from UniqueItems, and
 * their total becomes NaturalCount. GetNextItem builds a whole cycle at once with
 * ConstrainedElementTypeSequenceGenerator, dequeues from it, and builds a new cycle when the queue
 * runs empty. Initialize must run first, because uniqueItemCounts is only set there.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Algorithm.ItemSelector;

using BGC.Parameters;
using BGC.Extensions;
using RandomSequenceConstraint;

[PropertyChoiceTitle("Random Without Replacement")]
public class RandomWithoutReplacementItemSelector : ItemSelectorBase
{
    private List<int> uniqueItemCounts;
    private int naturalCount;
    private Queue<int> currentSequence;

    [AppendSelection(typeof(RandomWithoutReplacementUniqueItemsByCount), typeof(RandomWithoutReplacementUniqueItemsByAmount), typeof(RandomWithoutReplacementUniqueItemsByCustomAmount))]
    public IRandomWithoutReplacementUniqueItems UniqueItems { get; set; }

    [PropertyGroupList("Constraints", true)]
    [AppendAddition(typeof(RandomSequenceConstraint.MaxConsecutiveConstraint))]
    public List<IRandomSequenceConstraint> Constraints { get; set; }

    public override int NaturalCount => naturalCount;

    public override void Initialize()
    {
        uniqueItemCounts = UniqueItems.UniqueItemCounts;
        naturalCount = uniqueItemCounts.Sum();
        // Dropping the queue makes the next GetNextItem build a fresh cycle from the new counts.
        currentSequence = null;

        if (naturalCount > 1000)
            throw new InvalidOperationException($"Total item count is too large ({naturalCount} > 1000). Consider using \"Random With Replacement\" instead.");
    }

    public override int GetNextItem()
    {
        if (currentSequence == null || currentSequence.Count == 0)
        {
            var generator = new ConstrainedElementTypeSequenceGenerator(uniqueItemCounts.ToArray(), Constraints);
            var fullList = generator.GenerateFullList();

            // A null list means the generator found no ordering that satisfied every constraint.
            if (fullList == null)
                throw new InvalidOperationException("Failed to generate a valid sequence. Check that your constraints are possible.");
            currentSequence = new Queue<int>(fullList);
        }

        return currentSequence.Dequeue();
    }
}

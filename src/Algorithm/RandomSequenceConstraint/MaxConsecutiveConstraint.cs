/*
 * Sequence constraint that rejects a candidate which would extend a run of identical items past
 * MaxConsecutive, and HistoryDepth reports that many recent items as the history the check looks
 * at.
 */
using System;
using System.Collections.Generic;

namespace Algorithm.RandomSequenceConstraint;

using BGC.Parameters;

[PropertyGroupTitle("Maximum Consecutive Constraint Element")]
[PropertyChoiceTitle("Maximum Consecutive Constraint")]
[IntFieldDisplay(nameof(MaxConsecutive), "Max Consecutive Occurrences", 3, 1, int.MaxValue, "")]
public class MaxConsecutiveConstraint : CommonPropertyGroup, IRandomSequenceConstraint
{
    [PropertyGroupItemTitle("ItemTitle")]
    public string ItemTitle { get; set; }

    [DisplayInputField("MaxConsecutive")]
    public int MaxConsecutive { get; set; }

    public int HistoryDepth => MaxConsecutive;

    public void Initialize() { }

    public bool IsAllowed(int candidate, List<int> recentItems)
    {
        // A history shorter than the limit cannot already hold a full run.
        if (recentItems.Count < MaxConsecutive)
            return true;

        var run = 0;
        // Counts matching items back from the end: with MaxConsecutive 2, the history [3, 1, 1]
        // rejects 1, but allows 3 because the first comparison breaks the loop.
        for (var i = recentItems.Count - 1; i >= 0; i--)
        {
            if (recentItems[i] != candidate)
                break;
            run++;
            if (run >= MaxConsecutive)
                return false;
        }

        return true;
    }
}

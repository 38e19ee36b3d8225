/*
 * Walks item indices up to the top and back down, endlessly, and with RepeatEndpoints each end
 * index is emitted twice in a row. currentIndex and goingUp carry the position between calls, and
 * Initialize resets them to start at 0 going up.
 */
namespace Algorithm.ItemSelector;

using BGC.Parameters;

[PropertyChoiceTitle("Ping Pong")]
[IntFieldDisplay(nameof(UniqueItemsCount), "Unique Items Count", 10, 1, int.MaxValue, "")]
[BoolDisplay(nameof(RepeatEndpoints), "Repeat Endpoints", true)]
public class PingPongItemSelector : ItemSelectorBase
{
    private int currentIndex;

    [DisplayInputField("UniqueItemsCount")]
    public int UniqueItemsCount { get; set; }

    [DisplayInputField("RepeatEndpoints")]
    public bool RepeatEndpoints { get; set; }

    /// <summary>
    /// Length of one full cycle: 3 items give 0, 1, 2, 1 (2·3 − 2 = 4), or 0, 1, 2, 2, 1, 0 with
    /// repeated endpoints (4 + 2 = 6). A single item gives 1.
    /// </summary>
    public override int NaturalCount
    {
        get
        {
            if (UniqueItemsCount == 1) return 1;
            var regular = 2 * UniqueItemsCount - 2;
            return !RepeatEndpoints ? regular : regular + 2;
        }
    }

    public override void Initialize()
    {
        currentIndex = 0;
        goingUp = true;
    }

    public override int GetNextItem()
    {
        if (UniqueItemsCount == 1) return 0;

        if (goingUp)
        {
            if (currentIndex < UniqueItemsCount - 1) return currentIndex++;
            // Turning at the top with RepeatEndpoints leaves the index in place, so the next call,
            // now going down, returns the same index again.
            if (RepeatEndpoints && currentIndex == UniqueItemsCount - 1)
            {
                goingUp = false;
                return currentIndex;
            }

            goingUp = false;
            return currentIndex--;
        }
        else
        {
            if (currentIndex > 0) return currentIndex--;
            if (RepeatEndpoints && currentIndex == 0)
            {
                goingUp = true;
                return currentIndex;
            }

            goingUp = true;
            return currentIndex++;
        }
    }

    private bool goingUp = true;
}

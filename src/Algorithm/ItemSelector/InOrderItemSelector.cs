/*
 * Hands out item indices 0, 1, …, UniqueItemsCount − 1 in a repeating cycle, and Initialize
 * restarts the cycle at 0.
 */
namespace Algorithm.ItemSelector;

using BGC.Parameters;

[PropertyChoiceTitle("In Order")]
[IntFieldDisplay(nameof(UniqueItemsCount), "Unique Items Count", 10, 1, int.MaxValue, "")]
public class InOrderItemSelector : ItemSelectorBase
{
    [DisplayInputField("UniqueItemsCount")]
    public int UniqueItemsCount { get; set; }

    private int currentIndex;

    public override int NaturalCount => UniqueItemsCount;

    public override void Initialize() => currentIndex = 0;

    public override int GetNextItem()
    {
        var result = currentIndex;
        // Wraps back to 0 after the last index, so 3 items give 0, 1, 2, 0, 1. A count of 0 throws
        // DivideByZeroException here.
        currentIndex = (currentIndex + 1) % UniqueItemsCount;
        return result;
    }
}

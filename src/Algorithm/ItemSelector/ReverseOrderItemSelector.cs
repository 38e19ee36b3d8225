namespace Algorithm.ItemSelector;

using BGC.Parameters;

[PropertyChoiceTitle("Reverse Order")]
[IntFieldDisplay(nameof(UniqueItemsCount), "Unique Items Count", 10, 1, int.MaxValue, "")]
public class ReverseOrderItemSelector : ItemSelectorBase
{
    [DisplayInputField("UniqueItemsCount")]
    public int UniqueItemsCount { get; set; }

    private int currentIndex;

    /// <summary>
    /// One natural pass visits each item index once, from the last to the first.
    /// </summary>
    public override int NaturalCount => UniqueItemsCount;

    public override void Initialize() => currentIndex = UniqueItemsCount - 1;

    /// <summary>
    /// Wraps back to the last index after index 0.
    /// </summary>
    public override int GetNextItem()
    {
        var result = currentIndex;
        currentIndex = currentIndex == 0 ? UniqueItemsCount - 1 : currentIndex - 1;
        return result;
    }
}

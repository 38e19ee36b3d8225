namespace Algorithm.ItemSelector;

using BGC.Parameters;

/// <summary>
/// Walks the item indices from the last to the first, then starts again at the last.
/// </summary>
[PropertyChoiceTitle("Reverse Order")]
[IntFieldDisplay(nameof(UniqueItemsCount), "Unique Items Count", 10, 1, int.MaxValue, "")]
public class ReverseOrderItemSelector : ItemSelectorBase
{
    [DisplayInputField("UniqueItemsCount")]
    public int UniqueItemsCount { get; set; }

    private int currentIndex;

    public override int NaturalCount => UniqueItemsCount;

    public override void Initialize() => currentIndex = UniqueItemsCount - 1;

    public override int GetNextItem()
    {
        var result = currentIndex;
        currentIndex = currentIndex <= 0 ? UniqueItemsCount - 1 : currentIndex - 1;
        return result;
    }
}

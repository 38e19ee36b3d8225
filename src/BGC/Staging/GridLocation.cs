namespace BGC.Staging;

/// <summary>
/// A cell of a stimulus grid by column and row, counted from the bottom left.
/// </summary>
public readonly struct GridLocation
{
    public readonly int column;
    public readonly int row;

    public GridLocation(int column, int row)
    {
        this.column = column;
        this.row = row;
    }
}

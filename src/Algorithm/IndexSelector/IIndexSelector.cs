namespace Algorithm.IndexSelector;

using BGC.Parameters;

/// <summary>
/// Picks, one draw at a time, an index into a list whose length is given before the first draw.
/// </summary>
public interface IIndexSelector : IPropertyGroup
{
    void Prepare(int count);

    int NextIndex();
}

namespace Algorithm.IndexSelector;

using BGC.Mathematics;
using BGC.Parameters;

/// <summary>
/// A uniformly random index on every draw.
/// </summary>
[PropertyChoiceTitle("Random", "RandomIndexSelector")]
public class RandomIndexSelector : CommonPropertyGroup, IIndexSelector
{
    private int count;

    public void Prepare(int count)
    {
        this.count = count;
    }

    public int NextIndex() => (int)(CustomRandom.NextDouble() * count);
}

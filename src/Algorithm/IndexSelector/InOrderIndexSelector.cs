/*
 * One cursor, set back to 0 by Prepare, is returned by each draw and then moved on.
 */
namespace Algorithm.IndexSelector;

using BGC.Parameters;

/// <summary>
/// 0, 1, ..., count - 1, then from 0 again.
/// </summary>
[PropertyChoiceTitle("In Order", "InOrderIndexSelector")]
public class InOrderIndexSelector : CommonPropertyGroup, IIndexSelector
{
    private int count;
    private int next;

    public void Prepare(int count)
    {
        this.count = count;
        next = 0;
    }

    public int NextIndex()
    {
        int index = next;
        // A count of 0 or less keeps the cursor at 0 instead of taking a modulus by zero.
        next = count > 0 ? (next + 1) % count : 0;
        return index;
    }
}

using System.Collections.Generic;
using System.Linq;

namespace BGC.DataStructures.Generic;

/// <summary>
/// A bag of values drawn at random without repeats: PopNext takes a random value still in the bag
/// (refilling the bag first when it is empty), DepleteValue takes a value out without drawing it,
/// and Reset puts every value back. Count is the number of values left.
/// </summary>
public class DepletableBag<T>
{
    private readonly List<T> values = new List<T>();
    private readonly List<T> remaining = new List<T>();

    public DepletableBag()
    {
    }

    public DepletableBag(IEnumerable<T> values)
    {
        foreach (T value in values)
        {
            Add(value);
        }
    }

    public int Count => remaining.Count;

    public void Add(T value)
    {
        values.Add(value);
        remaining.Add(value);
    }

    public void Reset()
    {
        remaining.Clear();
        remaining.AddRange(values);
    }

    public T PopNext()
    {
        if (remaining.Count == 0)
        {
            Reset();
        }
        int index = UnityEngine.Random.Range(0, remaining.Count);
        T value = remaining[index];
        remaining.RemoveAt(index);
        return value;
    }

    /// <summary>
    /// False when the value was not in the bag.
    /// </summary>
    public bool DepleteValue(T value)
    {
        return remaining.Remove(value);
    }
}

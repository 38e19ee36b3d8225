/*
 * Wraps a non-generic enumerator so GetNext loops forever: once MoveNext reports the end, the
 * enumerator is Reset and its first item is returned. Enumerators without Reset support, such as
 * those from iterator methods, throw NotSupportedException there.
 */
using System.Collections;
using System.Collections.Generic;

namespace Algorithm.Utilities;

public class CyclicEnumerator
{
    private readonly IEnumerator enumerator;

    public CyclicEnumerator(IEnumerator enumerator)
    {
        this.enumerator = enumerator;
    }

    public T GetNext<T>()
    {
        if (enumerator.MoveNext())
            return (T)enumerator.Current;
        enumerator.Reset();
        enumerator.MoveNext();
        return (T)enumerator.Current;
    }
}

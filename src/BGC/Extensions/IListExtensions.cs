using System.Collections.Generic;

using BGC.Mathematics;

namespace BGC.Extensions;

/// <summary>
/// Random helpers for lists, drawing from CustomRandom.
/// </summary>
public static class IListExtensions
{
    /// <summary>
    /// Shuffles the list in place (Fisher-Yates), every order equally likely.
    /// </summary>
    public static void Shuffle<T>(this IList<T> list)
    {
        for (var i = list.Count - 1; i > 0; i--)
        {
            var j = (int)(CustomRandom.NextDouble() * (i + 1));
            (list[i], list[j]) = (list[j], list[i]);
        }
    }

    /// <summary>
    /// One element picked uniformly. An empty list has none to give and throws.
    /// </summary>
    public static T RandomValue<T>(this IList<T> list)
        => list[(int)(CustomRandom.NextDouble() * list.Count)];
}

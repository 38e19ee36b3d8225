using System;
using System.Collections.Generic;
using System.Globalization;

namespace Algorithm;

/// <summary>
/// Parses the value lists typed into the algorithm settings.
/// </summary>
public static class ParsingUtility
{
    /// <summary>
    /// Integers separated by commas or newlines; blank entries are skipped, so null or blank text
    /// gives an empty list. A token that is not an integer throws FormatException.
    /// </summary>
    public static List<int> ParseIntList(string listString)
    {
        var values = new List<int>();
        if (string.IsNullOrWhiteSpace(listString))
            return values;

        foreach (var token in listString.Split(new[] { ',', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            var trimmed = token.Trim();
            if (trimmed.Length == 0)
                continue;
            if (!int.TryParse(trimmed, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value))
                throw new FormatException("Failed to parse value: " + trimmed);
            values.Add(value);
        }

        return values;
    }
}

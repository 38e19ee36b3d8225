/*
 * Yields the parsed Values in their given order. Parsing happens once, on first use, and an empty
 * result throws. Each call returns a new list copy, so callers cannot alter the cached values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Algorithm.SequenceAlgorithm;

using BGC.Parameters;

[PropertyChoiceTitle("Fixed")]
public class FixedSequenceAlgorithm : SequenceAlgorithmBase
{
    private List<int> parsedValues;

    [DisplayInputField("Values")]
    public string Values { get; set; }

    private void ParseValues()
    {
        parsedValues = ParseList(Values);
        if (parsedValues.Count == 0) throw new Exception("No values parsed.");
    }

    protected override List<int> GetSequence()
    {
        if (parsedValues == null) ParseValues();
        return parsedValues.ToList();
    }
}

/*
 * Returns deviations taken from a user-entered list of numbers, which is parsed on the first
 * GetDeviation call. With Replacement, each call picks a random parsed value. Without it, a
 * shuffled pool holding SampleCopies copies of every value is drained one entry per call and
 * rebuilt once empty, so each value appears SampleCopies times per pass.
 */
using System;
using System.Collections.Generic;

namespace Algorithm.RandomDeviationAlgorithm;

using BGC.Parameters;
using BGC.Extensions;

[PropertyChoiceTitle("Sampled")]
public class SampledRandomDeviation : CommonPropertyGroup, IRandomDeviationAlgorithm
{
    private List<double> parsedSamples;
    private List<double> remainingSamples;

    [DisplayInputField("Samples")]
    public string Samples { get; set; }

    [DisplayInputField("Replacement")]
    public bool Replacement { get; set; }

    [DisplayInputField("SampleCopies")]
    public int SampleCopies { get; set; }

    private void ParseSamples()
    {
        if (SampleCopies < 1) throw new Exception($"SampleCopies must be >= 1: {SampleCopies}");

        parsedSamples = new List<double>();
        // Commas and newlines both separate entries, and empty pieces are dropped, so "1.5,
        // 2\n\n3" yields 1.5, 2 and 3; any other piece that fails to parse throws.
        foreach (var s in Samples.Split(new[] { ',', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            var trimmed = s.Trim();
            if (double.TryParse(trimmed, out var dbl))
                parsedSamples.Add(dbl);
            else
                throw new Exception("Failed to parse sample: " + trimmed);
        }

        if (parsedSamples.Count == 0) throw new Exception("No samples parsed.");

        if (!Replacement) FillSamples();
    }

    private void FillSamples()
    {
        remainingSamples = new List<double>(parsedSamples.Count * SampleCopies);
        for (var i = 0; i < SampleCopies; i++)
            remainingSamples.AddRange(parsedSamples);
        remainingSamples.Shuffle();
    }

    public double GetDeviation()
    {
        if (remainingSamples == null)
            ParseSamples();
        else if (!Replacement && remainingSamples.Count == 0)
            FillSamples();

        if (Replacement)
            return parsedSamples.RandomValue();

        // Taking from the end of the shuffled pool still gives a random order, and each removal
        // avoids shifting the remaining entries.
        var deviation = remainingSamples[^1];
        remainingSamples.RemoveAt(remainingSamples.Count - 1);
        return deviation;
    }
}

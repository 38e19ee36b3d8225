/*
 * Splits CustomSequencesString on new lines and commas, trims each piece and drops empty ones,
 * then groups the rest by length into Sequences.
 */
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;

namespace BGC.SequenceType;

/// <summary>
/// Sequences given in CustomSequencesString, separated by new lines or commas; Initialize sorts
/// them by length.
/// </summary>
public abstract class CustomCoreSpanSequencesType : SequencesTypeBase
{
    [DisplayInputField("CustomSequencesString")]
    public string CustomSequencesString { get; set; } = "";

    private List<List<string>> sequences = new List<List<string>>();

    public override List<List<string>> Sequences => sequences;

    public override void Initialize()
    {
        List<string> all = CustomSequencesString.Split('\n', ',').Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
        // With no entries this is 0, so Sequences becomes a single null slot.
        int longest = all.Count == 0 ? 0 : all.Max(s => s.Length);
        // Index n holds the strings of length n, or null. For "ab, c, de" this gives [null, ["c"],
        // ["ab", "de"]].
        sequences = Enumerable.Range(0, longest + 1)
            .Select(length => all.Where(s => s.Length == length).ToList())
            .Select(list => list.Count > 0 ? list : null)
            .ToList();
    }
}

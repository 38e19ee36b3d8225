using System.Collections.Generic;
using System.Linq;

namespace BGC.Parameters;

/// <summary>
/// The values as a comma-separated list; an index past the end gives the last value, an empty list
/// 1.
/// </summary>
[PropertyChoiceTitle("List")]
[StringFieldDisplay("Values", "Values", "1")]
public class SimpleDoubleListSteps : CommonPropertyGroup, ISimpleDoubleStepTemplate
{
    [DisplayInputField("Values")]
    public string Values { get; set; }

    private List<double> values = new List<double>();

    /// <summary>
    /// Throws FormatException for an entry that is not a number.
    /// </summary>
    public void Initialize()
    {
        values = (Values ?? "").Split(',').Where(x => x.Trim().Length > 0)
            .Select(x => double.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToList();
    }

    public double GetValue(int index) => values.Count == 0 ? 1 : values[System.Math.Min(System.Math.Max(index, 0), values.Count - 1)];
}

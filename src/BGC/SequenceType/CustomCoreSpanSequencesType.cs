using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;

namespace BGC.SequenceType
{
    /// <summary>
    /// Sequences typed in by the researcher: one a line, each character an item ("12ABC" is 1, 2,
    /// A, B, C); blanks are ignored.
    /// </summary>
    public abstract class CustomCoreSpanSequencesType : SequencesTypeBase
    {
        [DisplayInputField("CustomSequencesString")]
        public string CustomSequencesString { get; set; }

        private List<List<string>> sequences = new List<List<string>>();

        public override List<List<string>> Sequences => sequences;

        public override void Initialize()
        {
            sequences = (CustomSequencesString ?? "")
                .Split('\n')
                .Select(line => line.Where(c => !char.IsWhiteSpace(c)).Select(c => c.ToString()).ToList())
                .Where(sequence => sequence.Count > 0)
                .ToList();
        }
    }
}

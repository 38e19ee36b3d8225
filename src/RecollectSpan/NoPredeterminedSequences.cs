using System.Collections.Generic;
using BGC.Parameters;

namespace RecollectSpan
{
    /// <summary>
    /// No sequences given in advance: the task makes each one up at the trial's length.
    /// </summary>
    [PropertyChoiceTitle("No Predetermined Sequences", "NoPredeterminedSequences")]
    public class NoPredeterminedSequences : SequencesTypeBase
    {
        public override List<List<string>> Sequences { get; } = new List<List<string>>();

        public override void Initialize()
        {
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using SOM.Core;
using TaskPattern;

namespace SOM.MART
{
    /// <summary>
    /// A MART trial is correct when the instruments tapped are exactly its targets (a trial with
    /// no targets is correct when it is let pass).
    /// </summary>
    public class MARTTaskTrialEvaluator : ITrialEvaluator
    {
        public bool Evaluate(SomMartResponseOutput output, List<string> targets)
        {
            var tapped = new HashSet<string>(output?.TappedInstruments ?? new List<string>());
            return tapped.SetEquals(targets);
        }
    }
}

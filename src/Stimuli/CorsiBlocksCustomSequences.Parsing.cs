using System.Collections.Generic;
using System.Linq;

namespace Stimuli
{
    public partial class CorsiBlocksCustomSequences
    {
        /// <summary>
        /// One sequence a line, each character a block ("1" to "9" the first nine blocks, letters
        /// the next ones); blank lines are skipped. Fails on any other character or when no
        /// sequence is given.
        /// </summary>
        private bool TryTurnStringIntoSequences(out List<string> result)
        {
            result = (CustomSequencesString ?? "").Split('\n').Select(line => line.Trim()).Where(line => line.Length > 0).ToList();
            if (result.Count == 0 || result.Any(line => !line.All(char.IsLetterOrDigit)))
            {
                result = null;
                return false;
            }
            return true;
        }
    }
}

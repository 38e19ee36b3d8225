using System;
using NewMuri;

namespace Chegss
{
    /// <summary>
    /// One Chegss trial as its dataset holds it: the stimulus (a word heard and read in masking
    /// noise, with a picture), the answer options, one picture each, and the right answer. An empty
    /// correctResponse makes giving no answer the right outcome.
    /// </summary>
    [Serializable]
    public class ChegssDatasetItem : IMuriDatasetItem
    {
        public ChegssStimulus stimulus;
        public string[] responses = new string[0];
        public string correctResponse = "";
    }
}

using System;
using System.Collections.Generic;
using NewMuri;

namespace MatchToSample
{
    /// <summary>
    /// One match-to-sample trial: its level, the sample(s) shown, the answer options and the one
    /// matching the sample. An empty correctResponse makes giving no answer the right outcome.
    /// </summary>
    [Serializable]
    public class MatchToSampleDatasetItem : IMuriDatasetItem
    {
        public int level = 1;
        public List<MatchToSampleStimulus> stimulus = new List<MatchToSampleStimulus>();
        public string[] responses = new string[0];
        public string correctResponse = "";
    }
}

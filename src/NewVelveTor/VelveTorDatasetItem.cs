using NewMuri;

namespace NewVelveTor
{
    /// <summary>
    /// One Stroop-squared trial row: the stimulus word and its ink colour, the two response words
    /// and their ink colours, the correct response (1 for the first, 2 for the second; 0 or less
    /// means no answer is right) and the trial type (e.g. congruent or incongruent).
    /// </summary>
    public class VelveTorDatasetItem : IMuriDatasetItem
    {
        public int trialN;
        public string stimWord;
        public string stimColor;
        public string resp1Word;
        public string resp1Color;
        public string resp2Word;
        public string resp2Color;
        public int correct;
        public string trialType;
    }
}

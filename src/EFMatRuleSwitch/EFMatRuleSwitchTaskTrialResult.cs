using System;
using EFMatCongruency;
using TaskPattern;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// A scored rule-switch trial: which property was judged, whether its rule differs from the
    /// trial before (a switch trial), the answer (side "A", "B" or "None", and the category it
    /// names), and the times (Epoch milliseconds; -1 without an answer).
    /// </summary>
    public class EFMatRuleSwitchTaskTrialResult : GeneralTaskTrialResult
    {
        public EFMatCongruencyDatasetItem.LetterNumTrialType trialType;
        public bool isSwitchTrial;
        public Tuple<string, string> letterNumberResponse;
        public double presentationTime;
        public double responseTime;
    }
}

/*
 * One trial row parsed from the trial JSON; correct holds the answer value the evaluator compares
 * against.
 */
using TaskPattern;
using NewLanneVo;

namespace LanneVo
{
    public class LanneVoDatasetItem : NewMuri.IMuriDatasetItem
    {
        public int trialN;
        public string stimLeft;
        public string stimRight;
        public string resp1;
        public string resp2;
        public int correct;
        public string trialType;
        public string trialSwitch;
    }
}

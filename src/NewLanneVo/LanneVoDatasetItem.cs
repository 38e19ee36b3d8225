/*
 * Holds the plain per-trial fields of one LanneVo dataset row.
 */
using UnityEngine;
using NewMuri;

namespace NewLanneVo
{
	public class LanneVoDatasetItem : IMuriDatasetItem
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

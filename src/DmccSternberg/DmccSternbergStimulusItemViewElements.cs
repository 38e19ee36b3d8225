using TaskPattern;
using MURI;
using TMPro;
using UnityEngine;
using JALVOTIA.Core;

namespace DmccSternberg
{
	public class DmccSternbergStimulusItemViewElements : CoreStimulusViewElements
	{
		public TMP_Text 		label;
	}
}

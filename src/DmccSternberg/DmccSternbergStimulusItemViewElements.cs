/*
 * Stimulus view elements with one text label added.
 */
using TaskPattern;
using NewMuri;
using TMPro;
using UnityEngine;
using NewMuri.Core;

namespace DmccSternberg
{
	public class DmccSternbergStimulusItemViewElements : CoreStimulusViewElements
	{
		public TMP_Text 		label;
	}
}

/*
 * Defines the per-trial record a Stroop dataset holds and the smaller types nested in it. Stimulus
 * and response data appear twice: as string-valued items, and as types holding Unity Color and
 * KeyCode values.
 */
using System.Collections.Generic;
using UnityEngine;
using TaskPattern;
using NewDmccStroop;

namespace DmccStroop {
	public class DmccStroopDatasetItem : NewMuri.IMuriDatasetItem {
		public string condition;
		public string trialType;
		public int trialN;
		public string trialSwitch;
		
		public string stimLabel;
		public string stimColor;

		/// <summary>
		/// Must be non-null when a trial is evaluated, since the evaluator lowercases it before
		/// comparing.
		/// </summary>
		public string correctColor;
		public int correct;
		public float stimulusDuration;
		public float iti;


		/// <summary>
		/// The 0.25 default is replaced on every item in the default, practice and remedial
		/// datasets by the timing config's value.
		/// </summary>
		public float blankDuration = 0.25f;
		public float delay1Duration;
		public float delay2Duration;

		public List<DisplayElement> stimulusElements;


		public List<ResponseItem> responseElements;
		public Dictionary<string,Color> ColorDict { get; set;}
		public Dictionary<string,KeyCode> KeyDict { get; set; }
				
		public StimulusFlankers Flankers;

		public string BackgroundColor;

		public bool ShowBackground;

		public List<DmccStroopDataSetStimulusItem> Stimulus;
		public List<DmccStroopDataSetResponseItem> Responses;
	}

	public class DmccStroopDataSetStimulusItem {
		public string Type;
		public string Label;
		public string Color;
		public string Background;
		public string Timing;
		/// <summary>
		/// Timing appears twice here: Timing as a string, OptTiming as a delay and duration pair.
		/// </summary>
		public ElementTiming OptTiming;
		public List<Flanker> Before;
		public List<Flanker> After;
	}

	public class DisplayElement {
		public string Type;
		public string Label;
		public Color Color;
		public Color Background;
		public ElementTiming Timing;
	}

	public class StimulusFlankers {
		public List<DisplayElement> Before;
		public List<DisplayElement> After;
	}

	public class ElementTiming {
		public float delay;
		public float duration;
	}


	// the elements that come in the responses item object


	public class ResponseItem {
		public string Value;
		public string State;
		public ResponseKey responseKey;
		public DisplayElement Element;
	}

	public class ResponseKey {
		public KeyCode Key;
		public string Label;
	}

	public class Flanker {
		public string Type;
		public string Label;
		public string Color;
		public string Background;
		/// <summary>
		/// Unlike stimulus items, a flanker carries its optional timing only as a string.
		/// </summary>
		public string OptTiming;
	}



	[System.Serializable]
	public class DmccStroopDataSetResponseItem {
		public KeyCode Key;
		public string Value;
		public string State;
		public ResponseElement Element;
		public string OptKbKey;
	}

	[System.Serializable]
	public class ResponseElement {
		public string Type;
		public string Label;	
		public string Color;
		public string Background;
	}
}

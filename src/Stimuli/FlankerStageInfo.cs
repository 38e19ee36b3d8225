/*
 * Holds the Flanker stage settings, including which stimulus set to use, chosen from a dropdown
 * that GetStimType fills.
 */
using System.Collections.Generic;
using BGC.Parameters;
using UnityEngine;

namespace Stimuli
{
	[PropertyChoiceTitle("Flanker", "")]
	[StringFieldDisplay("StageLabel", "Stage Label", "Flanker")]
	[EnumDropdownDisplay("StimType", "Stim Type", 0, "GetStimType")]
	[IntFieldDisplay("AssessmentRoundsPerStim", "Assessment Rounds per Stim", 16, 1)]
	[DoubleFieldDisplay("CueTime", "Cue Time", .5, 0, double.MaxValue, "s")]
	[BoolDisplay("UsingJitter", "Using Jitter", true)]
	[BoolDisplay("SkipEndScreen", "Skip End Screen", true)]
	public class FlankerStageInfo : GeneralBatteryStageInfo
	{
		/// <summary>
		/// The "StimType" dropdown attribute names GetStimType by string, so renaming that method
		/// means changing the string too.
		/// </summary>
		[DisplayInputField("StimType")]
		public FlankerEngine.StimType StimType { get; set; }
		
		[DisplayInputField("CueTime")]
		public double CueTime { get; set; }
		
		[DisplayInputField("AssessmentRoundsPerStim")]
		public int AssessmentRoundsPerStim { get; set; }
		
		[DisplayInputField("UsingJitter")]
		public bool UsingJitter { get; set; }
		
		[DisplayInputField("SkipEndScreen")]
		public bool SkipEndScreen { get; set; }
		
		public override string DisplayStageTypeText => "Flanker";
		public override string DisplayText => StageLabel;
		public override string DisplayName => StageLabel;
		
		/// <summary>
		/// Empty override, so this stage adds no rules to the rectifier.
		/// </summary>
		public override void UpdateStateVarRectifier(InputRectificationContainer rectifier)
		{
		}

		/// <summary>
		/// Offers two stimulus sets, storing each one as its FlankerEngine.StimType enum value cast
		/// to int, paired with a readable name.
		/// </summary>
		public static List<ValueNamePair> GetStimType()
		{
			return new List<ValueNamePair>()
			{
				new ValueNamePair((int)FlankerEngine.StimType.Arrows, "Arrows"),
				new ValueNamePair((int)FlankerEngine.StimType.CatsAndDogs, "Cats and Dogs")
			};
		}
	}
}

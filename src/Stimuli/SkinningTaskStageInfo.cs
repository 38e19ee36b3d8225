/*
 * Declares the editor settings for the skinning stage: a label, a feedback duration and a group of
 * feedback settings.
 */
using BGC.Parameters;
using NewMuri;
using SkinningTask;

namespace Stimuli
{
    [PropertyChoiceTitleAttribute("Skinning Task", "SkinningTask", ChoiceRenderingModifier.none)]
	[PropertyChoiceInfoAttribute("Skinning Task")]
	[StringFieldDisplayAttribute("StageLabel", "Stage Label", "Skinning Task")]
	[DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", 1.5D, 0D, 1.7976931348623157E+308, "s")]
	public class SkinningTaskStageInfo : GeneralBatteryStageInfo
	{
		public override string DisplayStageTypeText => "NewMNRead Task";

		public override string DisplayText => this.StageLabel;

		public override string DisplayName => this.StageLabel;

		/// <summary>
		/// Defaults to 1.5 s; the editor accepts any value from 0 up to the largest double.
		/// </summary>
		[DisplayInputFieldAttribute("FeedbackDuration")]
		public double FeedbackDuration { get; set; }

#pragma warning disable 0618
		/// <summary>
		/// Warning 0618, which flags use of an obsolete member, is silenced around these
		/// attributes. MuriFeedbackSettings is the only selectable type.
		/// </summary>
		[PropertyGroupTitleAttribute("Feedback Settings", "")]
		[AppendSelectionAttribute(new System.Type[]
		{
			typeof(MuriFeedbackSettings),
		})]
#pragma warning restore 0618
		public MuriFeedbackSettings FeedbackSettings  { get; set; }
	}
}

using System;
using BGC.Scripting;
using BGC.UI.Panels;
using Stimuli;

namespace Cognitive.MatrixReasoning
{
	/// <summary>
	/// Matrix reasoning task, the entry point of MatrixReasoningTaskScene; its trials and scoring
	/// are not in this fragment (only its assets and panel are).
	/// </summary>
	public class MatrixReasoningEngine : ModePanel, IBatteryStageEntryPoint
	{
		/// <summary>
		/// The problem form. Its named forms are not in the fragment; the assets tell forms 11 to
		/// 20 apart by number.
		/// </summary>
		public enum ProblemSet
		{
		}

		public override void FocusAcquired() => throw new NotSupportedException("MatrixReasoningEngine is not in this fragment");
		public override void FocusLost() => throw new NotSupportedException("MatrixReasoningEngine is not in this fragment");
		public void Setup(Guid contextId, GlobalRuntimeContext scriptContext, Action<FinishBatteryStageParams> finishCallback) => throw new NotSupportedException("MatrixReasoningEngine is not in this fragment");
		public void SetBootstrapper(GeneralTaskBootstrapper bootstrapper) => throw new NotSupportedException("MatrixReasoningEngine is not in this fragment");
		public void BeginTask(GeneralBatteryStageInfo stageInfo) => throw new NotSupportedException("MatrixReasoningEngine is not in this fragment");

		/// <summary>
		/// A choice button of the panel was tapped.
		/// </summary>
		public void SelectChoice(int choiceIndex) => throw new NotSupportedException("MatrixReasoningEngine is not in this fragment");
	}
}

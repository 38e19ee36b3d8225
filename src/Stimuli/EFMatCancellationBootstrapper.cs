/*
 * Sets up the cancellation task for a stage: before the controller exists, it applies a skin from
 * a scene object and can swap in that skin's view elements. It then builds the controller from
 * those view elements and a task config copied from the stage info. When the task finishes, it
 * writes the stage's outputs back into the scripting context. Stage info, view elements and script
 * context are fields shared by these steps.
 */
using BGC.Scripting;
using BGC.Parameters;
using EFMat;
using EFMatCancellation;
using TaskPattern;
using Skin;
using UnityEngine;

namespace Stimuli
{
	public class EFMatCancellationBootstrapper : GeneralTaskBootstrapper
	{
		protected override void BeforeCreateController()
		{
			ApplySkin();
		}

		/// <summary>
		/// Uses whatever _viewElements holds at this point, so a skin applied in
		/// BeforeCreateController decides which view elements the controller gets.
		/// </summary>
		protected override ITaskController CreateController()
		{
			EFMatCancellationTaskController controller = new EFMatCancellationTaskController();
			return controller.Configure(new EFMatCancellationTaskControllerConfig
			{
				viewElements = (EFMatCancellationTaskControllerViewElements)_viewElements,
				taskConfig = CreateTaskConfig()
			}) as EFMatCancellationTaskController;
		}

		EFMatCancellationTaskConfig CreateTaskConfig()
		{
			EFMatCancellationTaskStageInfo stageInfo = (EFMatCancellationTaskStageInfo)_taskStageInfo;
			// Logging metadata carries both the serialized stage info and the serialized scripting
			// context, so each log can be traced back to the settings that produced it.
			EFMatLoggingMeta loggingMeta = new EFMatLoggingMeta
			{
				serializedBatteryStageInfo = stageInfo.Serialize(),
				serializedScriptingContext = scriptContext.Serialize(),
				includeFeedbackTimeInReactionTime = stageInfo.IncludeFeedbackTimeInReactionTime
			};

			// Mostly a one-to-one copy of stage settings. Double-valued settings such as volume
			// and timing are narrowed to float, and showFeedback is fixed to false whatever the
			// stage says.
			return new EFMatCancellationTaskConfig
			{
				taskOnlyType = stageInfo.TaskOnlyType,
				tutorialType = stageInfo.TutorialType,
				enableFeedbackAudio = stageInfo.EnableFeedbackAudio,
				masterVolume = (float)stageInfo.MasterVolume,
				enableFirstPracticeTrial = stageInfo.EnableFirstPracticeTrial,
				enableDogPractice = stageInfo.EnableDogPractice,
				enableDogRemedial = stageInfo.EnableDogRemedial,
				enableDogAssessment = stageInfo.EnableDogAssessment,
				enableCatPractice = stageInfo.EnableCatPractice,
				enableCatRemedial = stageInfo.EnableCatRemedial,
				enableCatAssessment = stageInfo.EnableCatAssessment,
				enableMixedPractice = stageInfo.EnableMixedPractice,
				enableMixedRemedial = stageInfo.EnableMixedRemedial,
				enableMixedAssessment = stageInfo.EnableMixedAssessment,
				loggingMeta = loggingMeta,

				stimSetType = stageInfo.StimSet,
				EnableInstructions = stageInfo.EnableInstructions,

				EnableCircularOutline = stageInfo.EnableCircularOutline,
				EnableCircularOutlineForMockTrial = stageInfo.EnableCircularOutlineForMockTrial,

				ShowScore = stageInfo.ShowScore,
				UsingRandomTargets = stageInfo.UsingRandomTargets,
				UsingRandomDistribution = stageInfo.UsingRandomDistribution,
				Algorithm = stageInfo.Algorithm,

				PracticeBlockAmount = stageInfo.PracticeBlockAmount,
				SingleBlockAmount = stageInfo.SingleBlockAmount,
				MixedBlockAmount = stageInfo.MixedBlockAmount,
				practiceErrorsForRemedial = stageInfo.PracticeErrorsForRemedial,

				TimingConfig = new EFMatCancellationTimingConfig
				{
					singleBlockLength = stageInfo.SingleBlockLength,
					mixedBlockLength = stageInfo.MixedBlockLength,
					timePerRow = (float)stageInfo.TimePerRow,
					itiTime = (float)stageInfo.ITITime,
					speedModifier = (float)stageInfo.SpeedModifier
				},

				showFeedback = false,
				NumberOfSetsPerBlock = stageInfo.NumOfSetsPerBlock,
				SessionTimedTaskProperties = stageInfo.SessionTimedTaskProperties,
				ShowSessionDebugInfo = stageInfo.ShowSessionDebug,
				notifyStats = stageInfo.NotifyStats
			};
		}

		protected override void OnTaskFinished()
		{
			SaveOutputs();
		}

		void SaveOutputs()
		{
			EFMatCancellationTaskStageInfo stageInfo = (EFMatCancellationTaskStageInfo)_taskStageInfo;
			// Outputs go into scriptContext first, so the logged repeat and continue flags come
			// from the same finished stage info.
			stageInfo.PopulateScriptContextOutputs(scriptContext);
			Debug.Log($"GoNoGo timed session: repeat={stageInfo.SessionTimedTaskProperties.ShouldRepeat} continue={stageInfo.SessionTimedTaskProperties.ShouldContinueSession}");
		}

		private void ApplySkin()
		{
			GameObject skinProviderObject = GameObject.Find("SkinProvider");
			SkinProvider skinProvider = skinProviderObject != null ? skinProviderObject.GetComponent<SkinProvider>() : null;
			// With no object named SkinProvider, or no SkinProvider component on it, the default
			// skin and the existing view elements stay in place.
			if (skinProvider == null)
			{
				return;
			}
			EFMatCancellationTaskStageInfo stageInfo = (EFMatCancellationTaskStageInfo)_taskStageInfo;
			skinProvider.ApplySkin(stageInfo.SkinType);
			// The view elements are replaced with the skin's own elements, which CreateController
			// then hands to the controller.
			_viewElements = skinProvider.GetControllerViewElements() as EFMatCancellationTaskControllerViewElements;
		}
	}
}

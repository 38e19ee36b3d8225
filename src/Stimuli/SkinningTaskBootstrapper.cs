/*
 * Builds the skinning task controller from its stage settings and, when the task finishes, writes
 * the stage's outputs back into the scripting context.
 */
using BGC.Scripting;
using NewMuri.Core;
using SkinningTask;
using TaskPattern;

namespace Stimuli
{
	public class SkinningTaskBootstrapper : GeneralTaskBootstrapper
	{
		protected override ITaskController CreateController()
		{
			return new SkinningTaskController().Configure(new SkinningTaskControllerConfig
			{
				viewElements = this.viewElements as SkinningTaskControllerViewElements,
				taskConfig = this.CreateTaskConfig()
			}) as SkinningTaskController;
		}

		/// <summary>
		/// stageInfo comes from an as-cast, so a stage of another type gives null and the Serialize
		/// call then throws NullReferenceException. FeedbackDuration is narrowed from double to
		/// float.
		/// </summary>
		private SkinningTaskConfig CreateTaskConfig()
		{
			var stageInfo = batteryStageInfo as SkinningTaskStageInfo;

			var LoggingMeta = new PartLoggingMeta();
			LoggingMeta.serializedBatteryStageInfo = stageInfo.Serialize();
			LoggingMeta.serializedScriptingContext = scriptContext.Serialize();

			
			return new SkinningTaskConfig
			{
				BuilderConfig = new SkinningTaskBuilderConfig(stageInfo, assessmentInfo, scriptContext),
				LoggingMeta = LoggingMeta,

				FeedbackDuration = (float) stageInfo.FeedbackDuration,
				FeedbackSettings = stageInfo.FeedbackSettings,
			};
		}

		/// <summary>
		/// When the task finishes, the only step taken is writing the stage's outputs into the
		/// scripting context.
		/// </summary>
		protected override void OnTaskFinished()
		{
			SaveOutputs();
		}

		private void SaveOutputs()
		{
			(this.batteryStageInfo as SkinningTaskStageInfo).PopulateScriptContextOutputs(this.scriptContext);
		}
	}
}

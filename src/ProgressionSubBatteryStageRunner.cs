using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ADHD.Progression.PART;
using BGC.Scripting;
using SOM.Progression.PART;
using Stimuli;
using UnityEngine;

/// <summary>
/// Runs a progression sub-battery: its controller (SOM or ADHD, by the stage's controller
/// properties) picks each next stage of the battery, hears when each has finished, and cleans up
/// when the sub-battery ends. A controller that cannot be set up (a scheme that does not read, a
/// scene that does not load) is logged and the sub-battery ends without running a stage.
/// </summary>
public class ProgressionSubBatteryStageRunner : BaseBatteryStageRunner
{
	private readonly ProgressionSubBatteryStageInfo stageInfo;
	private readonly List<BatteryStageInfo> stages;
	private IProgressionSubBatteryController controller;
	private BatteryStageInfo runningStage;

	public ProgressionSubBatteryStageRunner(ProgressionSubBatteryStageInfo stageInfo, IEnumerable<BatteryStageInfo> stages, GlobalRuntimeContext scriptContext, Guid serviceProviderContextId, MenuManager menuManager)
		: base(scriptContext, serviceProviderContextId, menuManager)
	{
		this.stageInfo = stageInfo;
		this.stages = stages.ToList();
	}

	public async Task InitializeAsync()
	{
		try
		{
			LightJson.JsonValue scheme = stageInfo.GetProgressionSchemeJson();
			controller = stageInfo.ProgressionControllerProperties switch
			{
				AdhdProgressionControllerProperties adhd => new AdhdProgressionController(stageInfo, adhd, scheme, stages, scriptContext, serviceProviderContextId),
				SOMProgressionControllerProperties som => new SOMProgressionController(stageInfo, som, scheme, stages, scriptContext, serviceProviderContextId),
				var other => throw new InvalidOperationException($"No progression controller for {other?.GetType().Name ?? "no properties"}.")
			};
			await controller.InitializeAsync();
		}
		catch (Exception e)
		{
			Debug.LogError($"Progression sub-battery \"{stageInfo.DisplayName}\" cannot start: {e.Message}");
			controller = null;
		}
	}

	/// <summary>
	/// Tells the controller the last stage has finished, then asks it for the next one.
	/// </summary>
	protected override async Task<BatteryStageInfo> AdvanceToNextStage()
	{
		if (controller == null)
		{
			return null;
		}
		if (runningStage != null)
		{
			await controller.OnStageFinished(runningStage);
		}
		runningStage = await controller.GetNextStageToRun();
		return runningStage;
	}

	public override void Cleanup()
	{
		controller?.CleanUp();
		controller = null;
		base.Cleanup();
	}
}

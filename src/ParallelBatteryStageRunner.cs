using System;
using System.Collections.Generic;
using BGC.Scripting;
using Stimuli;

/// <summary>
/// Runs the stages of a parallel block in order while the menu keeps each stage's scene loaded
/// (MenuManager.LoadStatesInParallel), so the block's scenes stay loaded together until the block
/// ends.
/// </summary>
public class ParallelBatteryStageRunner : StandardBatteryStageRunner
{
	public ParallelBatteryStageRunner(IEnumerable<BatteryStageInfo> stages, GlobalRuntimeContext scriptContext, Guid serviceProviderContextId, MenuManager menuManager, IParallelBlockPropertyGroup blockProperties)
		: base(stages, scriptContext, serviceProviderContextId, menuManager)
	{
		menuManager.LoadStatesInParallel = true;
	}

	public override void Cleanup()
	{
		if (menuManager != null)
		{
			menuManager.LoadStatesInParallel = false;
		}
		base.Cleanup();
	}
}

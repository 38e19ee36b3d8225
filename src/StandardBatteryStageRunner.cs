using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BGC.Scripting;
using Stimuli;

/// <summary>
/// Runs a list of stages in order: each call to AdvanceToNextStage takes the next one, and null
/// once the list is used up.
/// </summary>
public class StandardBatteryStageRunner : BaseBatteryStageRunner
{
	private readonly List<BatteryStageInfo> stages;
	private int nextStageIndex;

	public StandardBatteryStageRunner(IEnumerable<BatteryStageInfo> stages, GlobalRuntimeContext scriptContext, Guid serviceProviderContextId, MenuManager menuManager)
		: base(scriptContext, serviceProviderContextId, menuManager)
	{
		this.stages = stages.ToList();
	}

	protected override Task<BatteryStageInfo> AdvanceToNextStage()
	{
		BatteryStageInfo stage = nextStageIndex < stages.Count ? stages[nextStageIndex++] : null;
		return Task.FromResult(stage);
	}
}

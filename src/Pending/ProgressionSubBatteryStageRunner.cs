// Pending: temporary until src/SOM/Progression/PART/ compiles (the progression issue); delete then.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BGC.Scripting;
using Stimuli;

/// <summary>
/// Runs a progression sub-battery, whose controller picks the next stage from saved progress.
/// </summary>
public class ProgressionSubBatteryStageRunner : BaseBatteryStageRunner
{
	public ProgressionSubBatteryStageRunner(ProgressionSubBatteryStageInfo stageInfo, IEnumerable<BatteryStageInfo> stages, GlobalRuntimeContext scriptContext, Guid serviceProviderContextId, MenuManager menuManager)
		: base(scriptContext, serviceProviderContextId, menuManager)
	{
		throw new NotSupportedException("ProgressionSubBatteryStageRunner waits for its task's issue");
	}

	public Task InitializeAsync()
	{
		throw new NotSupportedException("ProgressionSubBatteryStageRunner waits for its task's issue");
	}

	protected override Task<BatteryStageInfo> AdvanceToNextStage()
	{
		throw new NotSupportedException("ProgressionSubBatteryStageRunner waits for its task's issue");
	}
}

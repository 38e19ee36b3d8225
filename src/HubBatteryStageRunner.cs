using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BGC.Scripting;
using Stimuli;

/// <summary>
/// Runs a hub battery, whose hub scene lets the participant choose among its stages. The hub
/// scene and its choosing are not in this fragment.
/// </summary>
public class HubBatteryStageRunner : BaseBatteryStageRunner
{
	public HubBatteryStageRunner(HubBatteryStageInfo hubBatteryStageInfo, IEnumerable<BatteryStageInfo> stages, GlobalRuntimeContext scriptContext, Guid serviceProviderContextId, MenuManager menuManager)
		: base(scriptContext, serviceProviderContextId, menuManager)
	{
		throw new NotSupportedException(nameof(HubBatteryStageRunner));
	}

	protected override Task<BatteryStageInfo> AdvanceToNextStage()
	{
		throw new NotSupportedException(nameof(HubBatteryStageRunner));
	}
}

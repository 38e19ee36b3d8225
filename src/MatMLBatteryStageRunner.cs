using System;
using System.Threading.Tasks;
using BGC.Scripting;
using Stimuli;

/// <summary>
/// Runner of the MAT ML battery seeded from a primer battery file; its logic is not in this
/// fragment, so it cannot be started.
/// </summary>
public class MatMLBatteryStageRunner : BaseBatteryStageRunner
{
    public MatMLBatteryStageRunner(GlobalRuntimeContext scriptContext, Guid serviceProviderContextId, MenuManager menuManager, string primerBatteryFilename)
        : base(scriptContext, serviceProviderContextId, menuManager)
    {
        throw new NotSupportedException("MatMLBatteryStageRunner");
    }

    protected override Task<BatteryStageInfo> AdvanceToNextStage() => throw new NotSupportedException("MatMLBatteryStageRunner");
}

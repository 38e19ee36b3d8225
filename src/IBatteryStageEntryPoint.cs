using System;
using BGC.Scripting;
using Stimuli;

/// <summary>
/// The component in a general battery stage's scene that the battery runner starts the stage
/// through: Setup, then SetBootstrapper when the stage has one, then BeginTask. The component calls
/// the finish callback once when the stage ends, saying whether it was aborted.
/// </summary>
public interface IBatteryStageEntryPoint
{
    void Setup(Guid contextId, GlobalRuntimeContext scriptContext, Action<FinishBatteryStageParams> finishCallback);

    void SetBootstrapper(GeneralTaskBootstrapper bootstrapper);

    void BeginTask(GeneralBatteryStageInfo stageInfo);
}

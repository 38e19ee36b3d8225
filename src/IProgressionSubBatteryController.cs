using System.Threading.Tasks;
using Stimuli;

/// <summary>
/// Picks the stages of a progression sub-battery: InitializeAsync once, then GetNextStageToRun
/// for each stage to run (null ends the sub-battery), OnStageFinished after each has run, and
/// CleanUp when the sub-battery ends.
/// </summary>
public interface IProgressionSubBatteryController
{
    Task InitializeAsync();

    Task<BatteryStageInfo> GetNextStageToRun();

    Task OnStageFinished(BatteryStageInfo stageInfo);

    void CleanUp();
}

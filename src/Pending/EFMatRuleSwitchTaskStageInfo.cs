// Pending: temporary until EFMatRuleSwitchTaskModePanel.cs and EFMatRuleSwitch/ (#11) compiles; delete then.
namespace Stimuli
{
    /// <summary>
    /// Placeholder of the stage info in EFMatRuleSwitchTaskModePanel.cs and EFMatRuleSwitch/ (#11).
    /// </summary>
    public abstract class EFMatRuleSwitchTaskStageInfo : GeneralBatteryStageInfo
    {
    }
}

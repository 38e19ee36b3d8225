using TaskPattern;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// Builds a rule-switch remedial round on its practice's dataset; it waits for the Ready button
    /// of the remedial splash before its first trial.
    /// </summary>
    public class EFMatRuleSwitchRemedialTaskBuilder : EFMatRuleSwitchPracticeTaskBuilder
    {
        protected override GeneralTask UseTask() => new EFMatRuleSwitchRemedialTask();
    }
}

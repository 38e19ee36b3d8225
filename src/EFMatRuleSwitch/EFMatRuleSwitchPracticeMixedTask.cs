/*
 * Mixed practice counts as failed once its error count reaches the configured mixed threshold.
 */
namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchPracticeMixedTask : EFMatRuleSwitchPracticeTask
    {
        protected override bool FailedPractice()
        {
            return PracticeMissCount() >= _taskConfig.mixedPracticeErrorsForRemedial;
        }
    }
}

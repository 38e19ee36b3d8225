/*
 * Single-rule practice fails once its error count reaches the configured single-practice
 * threshold.
 */
namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchPracticeSingleTask : EFMatRuleSwitchPracticeTask
    {
        protected override bool FailedPractice() 
        {
            return PracticeMissCount() >= _taskConfig.singlePracticeErrorsForRemedial;
        }
    }
}

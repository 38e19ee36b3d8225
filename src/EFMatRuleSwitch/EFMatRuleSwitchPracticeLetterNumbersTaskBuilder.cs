/*
 * Sets up the mixed letter/number practice. It uses the general rule-switch practice task, whose
 * failure check uses the mixed-practice error threshold, loads the "letternumber_practice" dataset
 * and supplies no task intro activity.
 */
using EFMatCongruency;
using TaskPattern;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchPracticeLetterNumbersTaskBuilder : EFMatRuleSwitchPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new EFMatRuleSwitchPracticeTask();
        }
        
        protected override EFMatCongruencyDataset UseDataset(EFMatCongruencyDataSource dataSource)
        {
            return dataSource.DatasetWithKey("letternumber_practice");
        }
        
        protected override ITaskActivity UseTaskIntro()
        {
            return null;
        }
    }
}

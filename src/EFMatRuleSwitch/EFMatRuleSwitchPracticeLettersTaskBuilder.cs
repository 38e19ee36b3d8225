/*
 * Sets up the letter-only practice with the single-rule practice task and the "letter_practice"
 * dataset. It returns null for the intro activity and also for the intro's config, view and view
 * elements, so this builder sets up no part of a task intro.
 */
using EFMatCongruency;
using TaskPattern;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchPracticeLettersTaskBuilder : EFMatRuleSwitchPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new EFMatRuleSwitchPracticeSingleTask();
        }
        
        protected override EFMatCongruencyDataset UseDataset(EFMatCongruencyDataSource dataSource)
        {
            return dataSource.DatasetWithKey("letter_practice");
        }
        
        protected override ITaskActivity UseTaskIntro()
        {
            return null;
        }
        
        protected override ITaskActivityConfig UseTaskIntroConfig()
        {
            return null;
        }

        protected override ITaskView UseTaskIntroView() 
        {
            return null;
        }
        
        protected override ITaskViewElements UseTaskIntroViewElements()
        {
            return null;
        }
    }
}

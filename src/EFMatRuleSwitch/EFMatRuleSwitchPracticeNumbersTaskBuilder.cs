/*
 * Sets up the number-only practice with the single-rule practice task and the "number_practice"
 * dataset, with no intro activity. Unlike the letters builder, it leaves the intro's config, view
 * and view elements to the base builder.
 */
using EFMatCongruency;
using TaskPattern;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchPracticeNumbersTaskBuilder : EFMatRuleSwitchPracticeTaskBuilder
    {
        protected override GeneralTask UseTask()
        {
            return new EFMatRuleSwitchPracticeSingleTask();
        }

        protected override EFMatCongruencyDataset UseDataset(EFMatCongruencyDataSource dataSource)
        {
            return dataSource.DatasetWithKey("number_practice");
        }

        protected override ITaskActivity UseTaskIntro()
        {
            return null;
        }
    }
}

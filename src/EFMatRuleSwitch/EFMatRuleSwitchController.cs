using EFMat;
using EFMatCongruency;

namespace EFMatRuleSwitch
{
    /// <summary>
    /// Runs the rule-switch phases (EFMatRuleSwitchTasks) as a task runner, so each remedial round
    /// runs only right after its failed practice. Without archive data (the congruency config) the
    /// datasets are empty.
    /// </summary>
    public class EFMatRuleSwitchController : EFMatGeneralTaskController
    {
        protected override bool IsTaskRunner()
        {
            return true;
        }

        protected override void BuildTasks()
        {
            var config = Config as EFMatCongruencyTaskControllerConfig;
            Tasks = new EFMatRuleSwitchTasks
            {
                TaskConfig = config.taskConfg as EFMatRuleSwitchTaskConfig,
                ViewElements = config.viewElements as EFMatRuleSwitchTaskControllerViewElements,
                DataAccessor = (config as EFMatRuleSwitchControllerConfig)?.dataAccessor
            };
            Tasks.BuildTasks();
        }
    }
}

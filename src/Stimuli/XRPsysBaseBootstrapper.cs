/*
 * Bootstraps the base XRPsys task. CreateController builds a new task config and stores it in a
 * field. It then hands that config, with the view elements cast to the base view type, to a newly
 * configured controller.
 */
using TaskPattern;

using XRPsys;

namespace Stimuli
{
    public class XRPsysBaseBootstrapper : GeneralTaskBootstrapper
    {
        XRPsysBaseTaskConfig taskConfig;

        protected XRPsysBaseStageInfo baseStageInfo => stageInfo as XRPsysBaseStageInfo;

        /// <summary>
        /// Each call replaces the stored config, so the field holds the config given to the most
        /// recent controller.
        /// </summary>
        private XRPsysBaseTaskConfig CreateTaskConfig()
        {
            taskConfig = new XRPsysBaseTaskConfig();
            return taskConfig;
        }
        
        protected override ITaskController CreateController()
        {
            return new XRPsysBaseTaskController().Configure(
                new XRPsysBaseTaskControllerConfig()
                {
                    viewElements = viewElementsParent as XRPsysBaseTaskControllerViewElements,
                    taskConfig = CreateTaskConfig()
                }
            );
        }

        protected override void OnTaskFinished() { }
    }
}

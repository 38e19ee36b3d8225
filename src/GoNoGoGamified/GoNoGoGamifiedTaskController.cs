using GoNoGo;
using TaskPattern;

namespace GoNoGoGamified
{
    /// <summary>
    /// The gamified GoNoGo controller: the GoNoGo rounds, each answering through the game scene
    /// (GoNoGoGameManager) instead of the plain response view, whose elements stay hidden.
    /// </summary>
    public class GoNoGoGamifiedTaskController : GoNoGoTaskController
    {
        protected override void BuildTasks()
        {
            base.BuildTasks();
            (_config.viewElements as GoNoGoTaskControllerViewElements)?.TaskViewElements.responseViewElements.gameObject.SetActive(false);
            foreach (ITask task in tasksBuilder.Tasks)
            {
                ((GeneralTaskTrial)((GeneralTask)task).Trial).SetResponseView(new GoNoGoGamifiedResponseViewAdapter());
            }
        }
    }
}

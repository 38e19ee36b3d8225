using EFMat;
using TaskPattern;
using UnityEngine;

namespace EFMatFluency
{
    /// <summary>
    /// Runs the fluency phases (EFMatFluencyTasks) as a task runner, so the remedial round runs only
    /// after a failed practice. When it begins (after any hand choice), every screen-fitting layout
    /// in the scene (IDynamicScreenAdjustable, such as the keypad placement) is fitted to the screen
    /// seen by the main camera; without a camera there is nothing to fit.
    /// </summary>
    public class EFMatFluencyTaskController : EFMatGeneralTaskController
    {
        protected EFMatFluencyTaskControllerConfig _config => Config as EFMatFluencyTaskControllerConfig;

        protected override bool IsTaskRunner()
        {
            return true;
        }

        protected override void BuildTasks()
        {
            Tasks = new EFMatFluencyTasks
            {
                TaskConfig = _config.taskConfg,
                ViewElements = _config.viewElements
            };
            Tasks.BuildTasks();
        }

        protected override bool DoBegin()
        {
            Camera camera = Camera.main;
            if (camera != null)
            {
                foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                {
                    (behaviour as IDynamicScreenAdjustable)?.AdjustForScreenSize(Screen.width, Screen.height, camera);
                }
            }
            return base.DoBegin();
        }
    }
}

using System;
using UnityEngine;

namespace EFMat
{
    /// <summary>
    /// Marks a scene that runs its EFMat task on its own, without a battery (the panel begins it at
    /// Start). The end of the task comes here instead of going to a battery; TaskFinished tells
    /// whoever runs the scene, with whether the task was quit.
    /// </summary>
    public class EFMatRouter : MonoBehaviour
    {
        public event Action<bool> TaskFinished;

        public void TaskDone(EFMatGeneralTaskController controller, bool isAborting)
        {
            Debug.Log($"[EFMatRouter] {controller.GetType().Name} done, aborting: {isAborting}");
            TaskFinished?.Invoke(isAborting);
        }
    }
}

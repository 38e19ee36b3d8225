using TaskPattern;
using UnityEngine;

namespace EFMat
{
    /// <summary>
    /// The scene parts of a task's tutorial screen: its container.
    /// </summary>
    public class EFMatTaskTutorialViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
    }
}

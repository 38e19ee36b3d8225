using TaskPattern;
using UnityEngine;

namespace NewMuri.Core
{
    /// <summary>
    /// Base of the scene elements of a response view: its root container.
    /// </summary>
    public class CoreResponseViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
    }
}

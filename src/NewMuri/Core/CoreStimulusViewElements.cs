using TaskPattern;
using UnityEngine;

namespace NewMuri.Core
{
    /// <summary>
    /// Base of the scene elements of a stimulus view (or of one stimulus item): its root container.
    /// </summary>
    public class CoreStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
    }
}

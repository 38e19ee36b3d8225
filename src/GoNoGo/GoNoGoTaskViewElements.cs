using TaskPattern;
using UnityEngine;

namespace GoNoGo
{
    /// <summary>
    /// The task screen: its container, the remedial splash and the response area.
    /// </summary>
    public class GoNoGoTaskViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public GoNoGoRemedialSplashViewElements remedialSplashViewElements;
        public GoNoGoTaskResponseViewElements responseViewElements;
    }
}

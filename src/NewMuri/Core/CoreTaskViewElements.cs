using TaskPattern;
using UnityEngine;

namespace NewMuri.Core
{
    /// <summary>
    /// Scene elements of a task's screen: the task view's own (in subclasses) and those of its
    /// stimulus and response views, which the builders hand to the views.
    /// </summary>
    public class CoreTaskViewElements : MonoBehaviour, ITaskViewElements
    {
        public CoreStimulusViewElements StimulusViewElements;
        public CoreResponseViewElements ResponseViewElements;
    }
}

using NewMuri.Core;
using UnityEngine;

namespace NewMuri
{
    /// <summary>
    /// Scene elements of a "squared" task's screen: the container the task view shows while the
    /// task runs, beside the stimulus and response view elements of the base.
    /// </summary>
    public class SquaredTaskViewElements : CoreTaskViewElements
    {
        public Transform container;
    }
}

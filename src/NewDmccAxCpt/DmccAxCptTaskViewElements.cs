using NewMuri.Core;
using UnityEngine;

namespace NewDmccAxCpt
{
    /// <summary>
    /// Scene references of the task screen: its container, besides the stimulus and response
    /// elements.
    /// </summary>
    public class DmccAxCptTaskViewElements : CoreTaskViewElements
    {
        public Transform container;
    }
}

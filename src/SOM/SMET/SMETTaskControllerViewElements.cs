using TaskPattern;
using UnityEngine;

namespace SOM.SMET
{
    /// <summary>
    /// The SMET task scene's view references, handed to the views by the builder.
    /// </summary>
    public class SMETTaskControllerViewElements : GeneralTaskControllerViewElements, ITaskViewElements
    {
        public Transform container;
        public SMETTaskViewElements taskViewElements;
    }
}

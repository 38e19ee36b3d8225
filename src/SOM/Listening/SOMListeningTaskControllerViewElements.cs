using TaskPattern;
using UnityEngine;

namespace SOM.Listening
{
    /// <summary>
    /// The Listening task scene's view references, handed to the views by the builder.
    /// </summary>
    public class SOMListeningTaskControllerViewElements : GeneralTaskControllerViewElements, ITaskViewElements
    {
        public Transform container;
        public SOMListeningTaskViewElements taskViewElements;
    }
}

using UnityEngine;
using TaskPattern;

namespace SOM.MART
{
    /// <summary>
    /// MART task controller view elements.
    /// </summary>
    public class MARTTaskControllerViewElements : GeneralTaskControllerViewElements, ITaskViewElements
    {
        public Transform container;
        /// <summary>
        /// Holds the stimulus and response elements the builder hands to the views.
        /// </summary>
        public MARTTaskViewElements taskViewElements;
    }
}

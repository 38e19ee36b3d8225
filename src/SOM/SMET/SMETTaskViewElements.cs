/*
 * A scene component that groups the container transform with references to the stimulus and
 * response elements.
 */
using UnityEngine;
using TaskPattern;

namespace SOM.SMET
{
    public class SMETTaskViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;

        public SMETTaskStimulusViewElements stimulusViewElements;
        public SMETTaskResponseViewElements responseViewElements;
    }
}

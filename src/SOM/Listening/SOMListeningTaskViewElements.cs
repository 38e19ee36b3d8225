/*
 * Scene component holding the task view's container transform and references to its stimulus and
 * response view element components.
 */
using UnityEngine;
using TaskPattern;

namespace SOM.Listening
{
    public class SOMListeningTaskViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public SOMListeningTaskStimulusViewElements stimulusViewElements;
        public SOMListeningTaskResponseViewElements responseViewElements;
    }
}

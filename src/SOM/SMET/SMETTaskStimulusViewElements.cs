/*
 * An empty component that only marks the stimulus view elements.
 */
using UnityEngine;
using TaskPattern;

namespace SOM.SMET
{
    public class SMETTaskStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
    }
}

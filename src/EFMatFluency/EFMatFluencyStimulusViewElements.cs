/*
 * Scene references for the stimulus: its container and the equation's elements.
 */
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace EFMatFluency
{
    public class EFMatFluencyStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public EFMatFluencyStimulusEquationViewElements equationViewElements;
    }
}

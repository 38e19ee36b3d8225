/*
 * Scene component holding the references the fluency task view uses: the container activated on
 * present, the assessment timer, and the stimulus and response view elements.
 */
using EFMat;
using EFMatCancellation;
using TaskPattern;
using UnityEngine;
using UnityEngine.Serialization;

namespace EFMatFluency
{
    public class EFMatFluencyTaskViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public AssessmentTimer timer;
        public EFMatFluencyStimulusViewElements stimulusViewElements;
        public EFMatFluencyResponseViewElements responseViewElements;
    }
}

/*
 * View settings for the fluency task view; assessmentTimer is the timer duration, and zero or less
 * leaves the timer hidden.
 */
using TaskPattern;
using CoreSequence;
using UnityEngine;
using UnityEngine.Serialization;



namespace EFMatFluency
{
    public class EFMatFluencyTaskViewConfig : ITaskViewConfig
    {
        public bool showTimer;
        public int assessmentTimer;
    }
}

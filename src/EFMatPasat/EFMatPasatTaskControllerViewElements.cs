using EFMatFluency;
using TaskPattern;
using UnityEngine;

namespace EFMatPasat
{
    /// <summary>
    /// The PASAT scene's view elements as its panel hands them on: the keypad, the audio source the
    /// numbers are heard on, and the numbers file (the practice numbers on its first line, the
    /// assessment numbers on its second, comma-separated).
    /// </summary>
    public class EFMatPasatTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public EFMatFluencyResponseViewElements responseViewElements;
        public AudioSource audioSource;
        public TextAsset numbers;
    }
}

/*
 * Scene references for one equation item: container transform, text label and an image.
 */
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


namespace EFMatFluency
{
    public class EFMatFluencyStimulusNumberItemViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public TMP_Text label;
        public Image platform;
    }
}

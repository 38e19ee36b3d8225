/*
 * Scene references for the answer display: container transform, text label and image.
 */
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


namespace EFMatFluency
{
    public class EFMatFluencyResponseInputViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public TMP_Text label;
        public Image platform;
    }
}

/*
 * Scene references for one response button: container, Button, label and the CanvasGroup whose
 * alpha dims it.
 */
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


namespace EFMatFluency
{
    public class EFMatFluencyResponseItemViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public Button button;
        public TMP_Text label;
        public CanvasGroup canvasGroup;
    }
}

/*
 * Shows or hides its own GameObject. On a left or right tap it raises HandPicked with the matching
 * keypad type; with no subscribers a tap does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class EFMatFluencyHandPicker : MonoBehaviour
{
    public Action<EFMatFluency.EFMatFluencyTaskConfig.KeypadType> HandPicked;

    public void Present() {
        gameObject.SetActive(true);
    }
    
    public void Dismiss() {
        gameObject.SetActive(false);
    }
    
    public void TappedLeft() {
        HandPicked?.Invoke(EFMatFluency.EFMatFluencyTaskConfig.KeypadType.Left);
    }
    
    public void TappedRight() {
        HandPicked?.Invoke(EFMatFluency.EFMatFluencyTaskConfig.KeypadType.Right);
    }
}

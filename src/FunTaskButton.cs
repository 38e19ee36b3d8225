/*
 * Shows a task button as a lily pad with frog images. A plain frog appears when clickable, pressed
 * or non-cued, a singing frog when cued, a crowned frog for correct feedback, and the plain frog
 * with the no-frog image for incorrect feedback. Disabled hides every frog. Clickable and pressed
 * tint the pad with the theme color, and the other handled states set it to white. Update counts
 * remainingFeedbackTime down and returns the button to NonCued once it drops below zero.
 */
using UnityEngine;
using UnityEngine.UI;
using static Theme.IntervalTasks;

public class FunTaskButton : PsuedoButton
{
    [SerializeField]
    Image lillypadImage;
    [SerializeField]
    Image frogImage;
    [SerializeField]
    Image singingFrogImage;
    [SerializeField]
    Image crownFrogImage;
    [SerializeField]
    Image noFrogImage;

    void Update()
    {
        if(remainingFeedbackTime > 0)
        {
            remainingFeedbackTime -= Time.deltaTime;
            if(remainingFeedbackTime < 0)
            {
                SetState(IntervalButtonState.NonCued);
            }
        }
    }

    /// <summary>
    /// Each handled branch sets all four frog images explicitly, so moving between any two of these
    /// states leaves no image from the earlier state showing.
    /// </summary>
    protected override void SetState(IntervalButtonState newState)
    {
        switch (newState)
        {
            case IntervalButtonState.Clickable:
            case IntervalButtonState.Pressed:            
                frogImage.gameObject.SetActive(true);
                singingFrogImage.gameObject.SetActive(false);
                crownFrogImage.gameObject.SetActive(false);
                noFrogImage.gameObject.SetActive(false);

                lillypadImage.color = Theme.IntervalTasks.GetStateColor(newState);
                break;
            case IntervalButtonState.Disabled:

                frogImage.gameObject.SetActive(false);
                singingFrogImage.gameObject.SetActive(false);
                crownFrogImage.gameObject.SetActive(false);
                noFrogImage.gameObject.SetActive(false);

                lillypadImage.color = Color.white;
                break;
            case IntervalButtonState.NonCued:         
                singingFrogImage.gameObject.SetActive(false);
                frogImage.gameObject.SetActive(true);
                crownFrogImage.gameObject.SetActive(false);
                noFrogImage.gameObject.SetActive(false);

                lillypadImage.color = Color.white;
                break;
            case IntervalButtonState.Cued:
                singingFrogImage.gameObject.SetActive(true);
                frogImage.gameObject.SetActive(false);
                crownFrogImage.gameObject.SetActive(false);
                noFrogImage.gameObject.SetActive(false);

                lillypadImage.color = Color.white;
                break;
            case IntervalButtonState.FlashingCorrect:
            case IntervalButtonState.FlashingIncorrect:
                singingFrogImage.gameObject.SetActive(false);
                crownFrogImage.gameObject.SetActive(newState == IntervalButtonState.FlashingCorrect);
                frogImage.gameObject.SetActive(newState == IntervalButtonState.FlashingIncorrect);
                noFrogImage.gameObject.SetActive(newState == IntervalButtonState.FlashingIncorrect);

                lillypadImage.color = Color.white;
                break;
            default:
                Debug.LogError($"Unexpected PsuedoButton State: {newState}");
                break;
        }
        // Flashing states are stored as passed, so eState reads FlashingCorrect or
        // FlashingIncorrect until Update resets it.
        eState = newState;
    }
}

/*
 * Shows a task button's state by swapping the Image's override sprite. Disabled and non-cued use
 * the passive sprite, clickable and cued use the highlight, pressed has its own sprite, and the
 * two flashing states use the correct or wrong sprite and also show their mark. Update counts
 * remainingFeedbackTime down, and once it falls below zero it hides both marks and returns the
 * button to NonCued.
 */
using UnityEngine;
using UnityEngine.UI;
using static Theme.IntervalTasks;

public class StylishTaskButton : PsuedoButton
{
    [SerializeField]
    Image image;
    [SerializeField]
    Sprite passiveImage;
    [SerializeField]
    Sprite highlightImage;
    [SerializeField]
    Sprite correctImage;
    [SerializeField]
    Sprite wrongImage;
    [SerializeField]
    Sprite pressedImage;

    [SerializeField]
    private GameObject correctMark;
    [SerializeField]
    private GameObject errorMark;

    void Update()
    {
        if(remainingFeedbackTime > 0)
        {
            remainingFeedbackTime -= Time.deltaTime;
            if(remainingFeedbackTime < 0)
            {
                errorMark.SetActive(false);
                correctMark.SetActive(false);

                SetState(IntervalButtonState.NonCued);
            }
        }
    }
    protected override void SetState(IntervalButtonState newState)
    {
        switch(newState)
        {
            case IntervalButtonState.Disabled:
            case IntervalButtonState.NonCued:
                // overrideSprite replaces the displayed sprite without changing the Image's own
                // sprite field.
                image.overrideSprite = passiveImage;
                break;
            case IntervalButtonState.Pressed:
                image.overrideSprite = pressedImage;
                break;
            case IntervalButtonState.Clickable:
            case IntervalButtonState.Cued:
                image.overrideSprite = highlightImage;
                break;
            case IntervalButtonState.FlashingIncorrect:
                errorMark.SetActive(true);
                image.overrideSprite = wrongImage;
                break;
            case IntervalButtonState.FlashingCorrect:
                correctMark.SetActive(true);
                image.overrideSprite = correctImage;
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

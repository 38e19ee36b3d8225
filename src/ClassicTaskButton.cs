/*
 * Shows a task button's state by tinting its Image with the theme color for that state. For the
 * two flashing states it also shows the correct or error mark. Update counts remainingFeedbackTime
 * down, and once it falls below zero it hides both marks and returns the button to NonCued.
 */
using UnityEngine;
using UnityEngine.UI;
using static Theme.IntervalTasks;

public class ClassicTaskButton : PsuedoButton
{
    [SerializeField]
    private GameObject correctMark;
    [SerializeField]
    private GameObject errorMark;

    Image buttonImage;

    void Awake()
    {
        // Cached once here, because every handled SetState branch writes this Image's color.
        buttonImage = GetComponent<Image>();
        if(buttonImage == null)
        {
            Debug.LogError("No Image found on object: " + gameObject.name);
        }
    }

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
        switch (newState)
        {
            case IntervalButtonState.Clickable:
            case IntervalButtonState.Pressed:
            case IntervalButtonState.Disabled:
            case IntervalButtonState.Cued:
            case IntervalButtonState.NonCued:
                buttonImage.color = Theme.IntervalTasks.GetStateColor(newState);
                break;
            case IntervalButtonState.FlashingCorrect:
                correctMark.SetActive(true);
                buttonImage.color = Theme.IntervalTasks.GetStateColor(newState);
                // The flash color and mark stay on screen, but eState records NonCued, so the
                // stored state is never a flashing one while the feedback shows.
                newState = IntervalButtonState.NonCued;
                break;
            case IntervalButtonState.FlashingIncorrect:
                errorMark.SetActive(true);
                buttonImage.color = Theme.IntervalTasks.GetStateColor(newState);
                newState = IntervalButtonState.NonCued;
                break;
            default:
                Debug.LogError($"Unexpected PsuedoButton State: {newState}");
                break;
        }
        eState = newState;
    }
}

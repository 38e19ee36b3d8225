/*
 * Shows one of four feedback images after an answer, choosing checkmark or thumb images by
 * feedback type and the correct or incorrect image by the result.
 */
using Stimuli;
using UnityEngine;
using UnityEngine.UI;

public class VoiceTaskFeedbackItemImageElement : MonoBehaviour
{
    [field: SerializeField]
    public RawImage CorrectImageCheck { get; private set; }
    [field: SerializeField]
    public RawImage IncorrectImageCheck { get; private set; }
    [field: SerializeField]
    public RawImage CorrectImageThumb { get; private set; }
    [field: SerializeField]
    public RawImage IncorrectImageThumb { get; private set; }
    
    private void Awake()
    {
        
    }

    public void ShowFeedback(bool isCorrect, ITestingFeatures.FeedbackTypeEnum feedbackType)
    {
        // All four are hidden first, so only the image chosen below stays visible, even when this
        // is called again for the next trial.
        CorrectImageCheck.gameObject.SetActive(false);
        IncorrectImageCheck.gameObject.SetActive(false);
        CorrectImageThumb.gameObject.SetActive(false);
        IncorrectImageThumb.gameObject.SetActive(false);
        if (feedbackType == ITestingFeatures.FeedbackTypeEnum.Checkmark)
        {
            if (isCorrect)
            {
                CorrectImageCheck.gameObject.SetActive(true);
            }
            else
            {
                IncorrectImageCheck.gameObject.SetActive(true);
            }
        }
        else
        {
            // Any feedback type other than Checkmark falls through to the thumb images.
            if (isCorrect)
            {
                CorrectImageThumb.gameObject.SetActive(true);
            }
            else
            {
                IncorrectImageThumb.gameObject.SetActive(true);
            }
        }
        
    }
}

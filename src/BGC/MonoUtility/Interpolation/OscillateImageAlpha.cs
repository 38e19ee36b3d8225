using UnityEngine;
using UnityEngine.UI;

namespace BGC.MonoUtility.Interpolation;

/// <summary>
/// Makes the alpha of the GameObject's Image swing between 0 and 1: one swing every period
/// seconds, starting at the given phase (radians) of a cosine.
/// </summary>
public class OscillateImageAlpha : IContinuousAction<GameObject>
{
    private readonly float period;
    private readonly float phase;
    private Image image;

    public OscillateImageAlpha(float period, float phase)
    {
        this.period = period;
        this.phase = phase;
    }

    public void Initialize(GameObject target)
    {
        image = target.GetComponent<Image>();
    }

    public void CallAction(float time)
    {
        if (image == null)
        {
            return;
        }
        Color color = image.color;
        color.a = 0.5f + 0.5f * Mathf.Cos(2f * Mathf.PI * time / period + phase);
        image.color = color;
    }
}

using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using CoreStyle;

/// <summary>
/// Pushes the serialized colour, font, spacing and shadow settings onto the button's own components
/// and its child references.
/// </summary>
[DisallowMultipleComponent]
[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(HorizontalLayoutGroup))]
[RequireComponent(typeof(Shadow))]
[RequireComponent(typeof(CoreUIGradient))]
[AddComponentMenu("Skinning Test/Octagonal Button Controller")]
public class OctButtonController : MonoBehaviour
{
    // Hacky Because Something Weird With Updating Sometimes
    [Header("Hacky Screen Refresher")]

    [SerializeField]
    private bool m_refreshOnUpdate = true;

    // Settings // 
    [Header("Settings - Frame")]

    // background
    [SerializeField]
    private Gradient m_backgroundColor;

    // stroke color
    [SerializeField]
    private Gradient m_strokeColor;

    // inner shadow color
    [SerializeField]
    private Gradient m_innerShadowColor;

    /// <summary>
    /// The label and frame values below are applied again on every Refresh, so edits made in the
    /// inspector show up while the game runs.
    /// </summary>
    [Header("Settings - Label")]

    // text color
    [SerializeField]
    private Color m_textColor = Color.black;

    // font size
    [SerializeField, Min(1)]
    private int m_fontSize = 100;

    // spacing in pixels between beep and text
    [SerializeField]
    private float m_labelSpacing = 5;

    // vertical offset (in pixels) between inner offset and label
    [SerializeField]
    private float m_innerShadowOffset = 10;

    // drop shadow color
    [SerializeField]
    private Color m_dropShadowColor = new Color(0, 0, 0, 0.125f);

    // drop shadow vertical offset (in pixels) 
    [SerializeField, Min(0)]
    private float m_dropShadowOffset = 20;

    // shine intensity
    [SerializeField, Range(0, 10)]
    private float m_shineIntensity = 1;

    // Hierarchy references //
    [Header("Hierarchy References")]

    [SerializeField]
    private TMP_Text m_label;

    /// <summary>
    /// Child gradient that draws the stroke; it takes m_strokeColor.
    /// </summary>
    [SerializeField]
    private CoreUIGradient m_stroke;

    /// <summary>
    /// Child gradient whose vertical position is set from m_innerShadowOffset.
    /// </summary>
    [SerializeField]
    private CoreUIGradient m_innerShadow;

    /// <summary>
    /// The shine images' own starting alpha is the base that m_shineIntensity scales.
    /// </summary>
    [SerializeField]
    private Image m_shineTop;

    [SerializeField]
    private Image m_shineBottom;

    // Properties //
    private float ShineTopAlpha
    {
        get { return m_shineTop.color.a; }
        set { m_shineTop.color = new Color(m_shineTop.color.r, m_shineTop.color.g, m_shineTop.color.b, value); }
    }

    private float ShineBottomAlpha
    {
        get { return m_shineBottom.color.a; }
        set { m_shineBottom.color = new Color(m_shineBottom.color.r, m_shineBottom.color.g, m_shineBottom.color.b, value); }
    }

    // Member - Refresher
    private bool m_currentRefreshToggle;
    /// <summary>
    /// Flipping this in the inspector forces one Refresh even when m_refreshOnUpdate is off.
    /// </summary>
    [SerializeField]
    private bool m_refreshToggle;

    // Member - Default Values
    private float m_originalShineTopAlpha;
    /// <summary>
    /// Saved in Start so that repeated Refresh calls scale from the first alpha, not from an
    /// already scaled one.
    /// </summary>
    private float m_originalShineBottomAlpha;

    // Functions //
    void Start()
    {
        // Start matches the toggle to its current value so the first LateUpdate does not refresh a
        // second time.
        m_currentRefreshToggle = m_refreshToggle;
        m_originalShineTopAlpha = ShineTopAlpha;
        m_originalShineBottomAlpha = ShineBottomAlpha;

        Refresh();
    }

    // Use LateUpdate for things this early on. ¯\_(ツ)_/¯
    // Source: https://support.unity3d.com/hc/en-us/articles/115000935166-UI-not-refreshing-in-V2019-
    // see the reply at the bottom of the article
    private void LateUpdate()
    {
        // Only Update When Toggled (or if we're just really gonna spam it I guess)
        if (!m_refreshOnUpdate && m_currentRefreshToggle == m_refreshToggle)
            return;

        // Store the value just seen, so a single flip of the toggle causes only one refresh.
        m_currentRefreshToggle = m_refreshToggle;

        Refresh();
    }

    private void Refresh()
    {
        // First, assign all the label stuff //
        m_label.color = m_textColor;
        m_label.fontSize = m_fontSize;

        GetComponent<HorizontalLayoutGroup>().spacing = m_labelSpacing;

        // Now assign the frame stuff //
        GetComponent<CoreUIGradient>().EffectGradient = m_backgroundColor;
        m_stroke.EffectGradient = m_strokeColor;
        m_innerShadow.EffectGradient = m_innerShadowColor;

        // A positive offset moves the inner shadow down. For example, 10 gives an anchored y of
        // -10.
        SetVerticalOffset(m_innerShadow.GetComponent<RectTransform>(), m_innerShadowOffset);

        GetComponent<Shadow>().effectColor = m_dropShadowColor;
        // Negative y puts the drop shadow below the button.
        GetComponent<Shadow>().effectDistance = new Vector2(0, -m_dropShadowOffset);

        // Unclamped, so an intensity above 1 raises alpha past the original. For example, an
        // original of 0.4 at intensity 2 gives 0.8.
        ShineTopAlpha = Mathf.LerpUnclamped(0, m_originalShineTopAlpha, m_shineIntensity);
        ShineBottomAlpha = Mathf.LerpUnclamped(0, m_originalShineBottomAlpha, m_shineIntensity);
    }

    /// <summary>
    /// Changes only y and keeps the anchored x.
    /// </summary>
    private static void SetVerticalOffset(RectTransform rt, float offset)
    {
        rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, -offset);
    }
}

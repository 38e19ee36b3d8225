using UnityEngine;

namespace BGC.UI.Panels;

/// <summary>
/// Base of every screen: the one panel a window scene holds. The menu tells it when it becomes the
/// shown screen and when it stops being it.
/// </summary>
public abstract class ModePanel : MonoBehaviour
{
    /// <summary>
    /// The panel's transform, moved when the screen slides in.
    /// </summary>
    public RectTransform RectTransform => transform as RectTransform;

    private LerpHandler lerpHandler;

    /// <summary>
    /// Runs the panel's slides.
    /// </summary>
    public LerpHandler LerpHandler => lerpHandler ??= new LerpHandler(this);

    /// <summary>
    /// Called when the panel becomes the shown screen.
    /// </summary>
    public abstract void FocusAcquired();

    /// <summary>
    /// Called when another screen replaces the panel.
    /// </summary>
    public abstract void FocusLost();
}

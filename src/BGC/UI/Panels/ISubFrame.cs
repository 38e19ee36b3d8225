using UnityEngine;

namespace BGC.UI.Panels;

/// <summary>
/// A part of a screen that its screen shows, hides and tells when it gets or loses focus, as the
/// menu does with whole screens.
/// </summary>
public interface ISubFrame
{
    /// <summary>
    /// Called when the frame becomes the shown part of its screen.
    /// </summary>
    void FocusAcquired();

    /// <summary>
    /// Called when the frame stops being the shown part.
    /// </summary>
    void FocusLost();

    /// <summary>
    /// Shows or hides the frame.
    /// </summary>
    void SetVisibility(bool visible);

    /// <summary>
    /// The GameObject the frame is on.
    /// </summary>
    GameObject gameObject { get; }
}

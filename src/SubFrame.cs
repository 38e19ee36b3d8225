using BGC.UI.Panels;
using UnityEngine;

/// <summary>
/// A frame inside a screen (a tab of a window), a behaviour on its own GameObject: its screen
/// shows and hides it through that GameObject.
/// </summary>
public abstract class SubFrame : MonoBehaviour, ISubFrame
{
    public abstract void FocusAcquired();

    public abstract void FocusLost();

    public void SetVisibility(bool visible)
    {
        gameObject.SetActive(visible);
    }
}

using BGC.MonoUtility.Interpolation;
using UnityEngine;

namespace BGC.UI.Panels;

/// <summary>
/// The slide of a panel along an axis, by one panel size: Forward brings it from the chosen side
/// to its place, Backward takes it from its place to that side.
/// </summary>
public class ModePanelTranslator
{
    private readonly Direction direction;
    private readonly Axis axis;
    private readonly Orientation orientation;

    /// <summary>
    /// The panel moved; set when the slide is handed to the panel's LerpHandler.
    /// </summary>
    internal ModePanel Panel { get; set; }

    public ModePanelTranslator(Direction direction, Axis axis, Orientation orientation)
    {
        this.direction = direction;
        this.axis = axis;
        this.orientation = orientation;
    }

    /// <summary>
    /// Puts the panel where the slide is at time t, from 0 (start) to 1 (end).
    /// </summary>
    public void CallAction(float t)
    {
        Rect rect = Panel.RectTransform.rect;
        float distance = (axis == Axis.Horizontal ? rect.width : rect.height) * (orientation == Orientation.Positive ? 1f : -1f);
        float offset = distance * (direction == Direction.Forward ? 1f - t : t);
        Panel.RectTransform.localPosition = axis == Axis.Horizontal ? new Vector3(offset, 0f, 0f) : new Vector3(0f, offset, 0f);
    }
}

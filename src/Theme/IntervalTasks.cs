/*
 * Gives the colour each interval button state is drawn in.
 */
using UnityEngine;

namespace Theme
{
    /// <summary>
    /// The look of the interval tasks' response buttons: their states and the colour of each.
    /// </summary>
    public static class IntervalTasks
    {
        public enum IntervalButtonState
        {
            Clickable,
            Pressed,
            Disabled,
            Cued,
            NonCued,
            FlashingCorrect,
            FlashingIncorrect
        }

        public static Color GetStateColor(IntervalButtonState state)
        {
            switch (state)
            {
                // Pressed and Disabled share the same grey, and Disabled is also half transparent.
                case IntervalButtonState.Pressed: return new Color(0.5f, 0.5f, 0.5f, 1f);
                case IntervalButtonState.Disabled: return new Color(0.5f, 0.5f, 0.5f, 0.5f);
                case IntervalButtonState.Cued: return new Color(1f, 0.92f, 0.016f, 1f);
                case IntervalButtonState.FlashingCorrect: return Color.green;
                case IntervalButtonState.FlashingIncorrect: return Color.red;
                // Clickable, NonCued and every other state without its own case are drawn white.
                default: return Color.white;
            }
        }
    }
}

using UnityEngine;

namespace Theme
{
    /// <summary>
    /// The look of the tab buttons of the editor windows: a tab is enabled, selected (the one
    /// shown), disabled or hidden.
    /// </summary>
    public static class Tabs
    {
        public enum TabButtonState
        {
            Enabled,
            Selected,
            Disabled,
            Hidden
        }

        public static Color GetButtonColor(TabButtonState state)
        {
            switch (state)
            {
                case TabButtonState.Selected: return new Color(0.2f, 0.45f, 0.8f);
                case TabButtonState.Disabled: return new Color(0.6f, 0.6f, 0.6f);
                default: return Color.white;
            }
        }

        public static Color GetButtonTextColor(TabButtonState state)
        {
            switch (state)
            {
                case TabButtonState.Selected: return Color.white;
                case TabButtonState.Disabled: return new Color(0.35f, 0.35f, 0.35f);
                default: return Color.black;
            }
        }
    }
}

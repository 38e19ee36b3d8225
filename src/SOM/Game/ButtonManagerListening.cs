using System.Collections.Generic;
using UnityEngine.UI;

namespace SOM.Game
{
    /// <summary>
    /// Listening's slots: clickable while none plays, and marked once their set has been heard.
    /// </summary>
    public class ButtonManagerListening : ButtonManager
    {
        public HashSet<int> CompletedButtons { get; } = new HashSet<int>();

        public void NotifyWaitingForButtonPress()
        {
            SetInteractable(true);
        }

        public void NotifyPlayingButton(int buttonIndex)
        {
            SetInteractable(false);
        }

        public void NotifyButtonCompleted(int buttonIndex)
        {
            if (CompletedButtons.Add(buttonIndex))
            {
                Text caption = Buttons[buttonIndex].GetComponentInChildren<Text>();
                caption.text += " (heard)";
            }
        }
    }
}

namespace SOM.Game
{
    /// <summary>
    /// SMET's stage buttons light up, one per clip set, while that set plays.
    /// </summary>
    public class ButtonManagerSMET : ButtonManager
    {
        /// <summary>
        /// The clip set playing, -1 between sets.
        /// </summary>
        public int PlayingButtonIndex { get; private set; } = -1;

        public void NotifyPlayingButton(int buttonIndex)
        {
            PlayingButtonIndex = buttonIndex;
        }

        public void NotifyNothingPlaying()
        {
            PlayingButtonIndex = -1;
        }
    }
}

namespace MuriHub
{
    using UnityEngine;
    using UnityEngine.UI;
    using NewMuri.Core;

    /// <summary>
    /// <c>MuriHubStimulusItemViewElements</c> subclasses <c>CoreStimulusViewElements</c>
    /// to provide an unique element for our stimulus item to show a single item at
    /// a time. Adds image elements for the outline, the main image and an x mark.
    /// </summary>
    public class MuriHubStimulusItemViewElements : CoreStimulusViewElements
    {
        public Image outline;
        public Image image;
        /// <summary>
        /// Marker shown after the picture; black while waiting for an answer, red on timeout.
        /// </summary>
        public Image x;
    }
}

namespace MuriHub
{
    using UnityEngine;
    using NewMuri.Core;

    /// <summary>
    /// <c>MuriHubStimulusViewElements</c> contains view-specific elements developed to support the stimulus behavior
    /// of this task.
    /// </summary>
    public class MuriHubStimulusViewElements : CoreStimulusViewElements
    {
        public MuriHubStimulusItemViewElements stimA;
    }
}

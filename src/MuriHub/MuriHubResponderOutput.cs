namespace MuriHub
{
    using TaskPattern;
    using UnityEngine;

    /// <summary>
    /// <c>MuriHubResponderOutput</c> provides response output for a trial,
    /// specifically the user input response.
    /// </summary>
    public class MuriHubResponderOutput : GeneralTaskResponderOutput
    {
        /// <summary>
        /// True when the response window closed with no tap.
        /// </summary>
        public bool timedOut;
    }
}

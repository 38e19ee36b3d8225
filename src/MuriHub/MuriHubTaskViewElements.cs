namespace MuriHub
{
    using UnityEngine;
    using NewMuri.Core;

    /// <summary>
    /// <c>MuriHubTaskViewElements</c> contains view-specific elements developed to support the task behavior
    /// of this task.
    /// </summary>
    public class MuriHubTaskViewElements : CoreTaskViewElements
    {
        /// <summary>
        /// Shown on present and hidden on dismiss.
        /// </summary>
        public Transform container;
    }
}

namespace MuriHub
{
    using UnityEngine;
    using NewMuri.Core;
    using TaskPattern;

    /// <summary>
    /// <c>MuriHubResponseViewElements</c> contains view-specific elements developed to support the response behavior
    /// of this task.
    /// </summary>
    public class MuriHubResponseViewElements : CoreResponseViewElements
    {
        /// <summary>
        /// Button A (index 0) and button B (index 1).
        /// </summary>
        public MuriHubResponseItemViewElements itemA;
        public MuriHubResponseItemViewElements itemB;
    }
}

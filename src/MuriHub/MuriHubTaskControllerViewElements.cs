namespace MuriHub
{
    using System.Collections.Generic;
    using UnityEngine;
    using NewMuri;
    using NewMuri.Core;

    /// <summary>
    /// <c>MuriHubTaskControllerViewElements</c> is a subclass of <c>CoreTaskControllerViewElements</c>
    /// containing view generic elements developed for this task. These usually refer to common task-specific
    /// UI elements. This abstract base class defines the interface that the <c>TaskController</c> expects
    /// implementations to provide.
    /// </summary>
    public class MuriHubTaskControllerViewElements : CoreTaskControllerViewElements
    {
        /// <summary>
        /// Parent transform for the task's view objects.
        /// </summary>
        public Transform container;

        // Usually these will be scriptable objects
        public List<MuriHubStimulusSet> stimulusSets;

        // Usually this will be a scriptable object
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}

/*
 * Unity component exposing inspector-assigned references for the task: task views, a container
 * transform, a dataset asset and practice feedback views.
 */
using UnityEngine;





using SOM.Core;

namespace GoNoGo
{
    public class GoNoGoTaskControllerViewElements : GeneralTaskControllerViewElements
    {
        #region View Objects
        /// <summary>
        /// Serializes the auto-property's backing field, so the inspector can set it while code
        /// cannot.
        /// </summary>
        [field: SerializeField]
        public GoNoGoTaskViewElements TaskViewElements { get; private set; }
        public Transform container;

        public NewMuri.DatasetSourceAssetSet dataSourceAsset;
		public GoNoGoTaskFeedbackViewElements practiceFeedbackElements;
		#endregion


		private void Awake()
		{
           
		}




	}
}

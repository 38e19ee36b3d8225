using BGC.UI.Views;
using UnityEngine;

using NewJalvotia.Games.CPA;

using BGC.MUIR.Datasets.V2;


using NewJalvotia.Colours;
using NewJalvotia.Colours.ColourExpStroop;

using SOM.Core;

namespace GoNoGo
{
    /// <summary>
    /// Scene-side references to the view, container, dataset asset and practice feedback elements.
    /// </summary>
    public class GoNoGoTaskControllerViewElements : GeneralTaskControllerViewElements
    {
        #region View Objects
        [field: SerializeField]
        public GoNoGoTaskViewElements TaskViewElements { get; private set; }
        public Transform container;

        public NewJalvotia.DatasetSourceAssetSet dataSourceAsset;
		public GoNoGoTaskFeedbackViewElements practiceFeedbackElements;
		#endregion


		private void Awake()
		{
           
		}




	}
}

using System.Collections.Generic;
using UnityEngine;

using BRARIZO_AssetManaging;
using TaskPattern;

using JALVOTIA;
using JALVOTIA.Core;

namespace Back2
{
    /// <summary>
    /// Scene references for the two-back controller.
    /// </summary>
    public class Back2TaskControllerViewElements: CoreTaskControllerViewElements
    {
		public Transform 						container;
        public List<Back2StimulusSet>           stimulusSets;

        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}

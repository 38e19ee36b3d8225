/*
 * Scene references for the Back2 controller: builders take stimulusSets[0] for the task, and the
 * provider reads datasetSourceAssetSet to load the trial JSON.
 */
using System.Collections.Generic;
using UnityEngine;

using TaskPattern;

using NewMuri.Core;
using NewBack2;
using NewMuri;

namespace Back2
{
    public class Back2TaskControllerViewElements: CoreTaskControllerViewElements
    {
		public Transform 						container;
        public List<Back2StimulusSet>           stimulusSets;

        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}

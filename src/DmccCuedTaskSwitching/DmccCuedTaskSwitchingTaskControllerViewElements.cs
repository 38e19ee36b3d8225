/*
 * Scene references for this task: a container transform, the stimulus sets to choose from, and the
 * asset set that supplies the trial JSON.
 */
using UnityEngine;
using System.Collections.Generic;
using NewMuri;
using NewMuri.Core;
using CoreTP;
using NewDmccCuedTaskSwitching;

namespace DmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTaskControllerViewElements : CoreTaskControllerViewElements
    {
        public Transform container;
        public List<DmccCuedTaskSwitchingStimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}

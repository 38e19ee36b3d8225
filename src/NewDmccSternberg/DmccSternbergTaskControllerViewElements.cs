/*
 * Scene references for the controller: a container transform, the available stimulus sets, and the
 * asset set that holds the dataset JSON.
 */
using System.Collections.Generic;
using UnityEngine;
using NewMuri;
using NewMuri.Core;

namespace NewDmccSternberg
{
    public class DmccSternbergTaskControllerViewElements : CoreTaskControllerViewElements
    {
        public Transform container;
        public List<DmccSternbergStimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}

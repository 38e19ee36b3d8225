/*
 * Scene references for the VelveTor controller: a container, the stimulus sets (the builders use
 * the first) and the dataset source asset set passed into the data source config.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreTP;
using NewMuri.Core;
using NewMuri;

namespace NewVelveTor
{
    public class VelveTorTaskControllerViewElements : CoreTaskControllerViewElements
    {
        public Transform container;
        public List<VelveTorStimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}

/*
 * Scene references read during building: builders take stimulusSets[0], and the provider passes
 * datasetSourceAssetSet to the data source.
 */
using System.Collections.Generic;
using UnityEngine;
using NewMuri.Core;
using NewMuri;
using NewLanneVo;

namespace LanneVo
{
    public class LanneVoTaskControllerViewElements : CoreTaskControllerViewElements
    {
        public Transform container;
        public List<LanneVoStimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}

/*
 * Scene references for Back2: a container transform, the available stimulus sets, and a dataset
 * source asset set.
 */
using System.Collections.Generic;
using NewMuri;
using NewMuri.Core;
using BGC.IO;
using LightJson;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace NewBack2
{
    public class Back2TaskControllerViewElements : CoreTaskControllerViewElements
    {
        public Transform container;
        public List<Back2StimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}

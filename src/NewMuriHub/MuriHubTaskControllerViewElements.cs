/*
 * Scene references for the controller. The builder uses only the first stimulus set, and the data
 * source loads its "default" JSON from the asset set.
 */
using NewMuri;
using NewMuri.Core;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;

namespace NewMuriHub
{
    public class MuriHubTaskControllerViewElements: CoreTaskControllerViewElements
    {
        public Transform container;

        public List<MuriHubStimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}

/*
 * Scene references: a container, the stimulus sets (the builders take the first one, so at least
 * one is needed) and the asset set that holds the trial JSON.
 */
using UnityEngine;


using System.Collections.Generic;


using NewMuri;

using NewMuri.Core;

namespace NewDmccStroop
{
    public class DmccStroopTaskControllerViewElements : CoreTaskControllerViewElements
    {
        public Transform container;

        public List<DmccStroopStimulusSet> stimulusSets;

        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}

/*
 * Adds a container transform, the stimulus sets builders take the first entry from, and the asset
 * set holding the trial JSON.
 */
using UnityEngine;
using NewMuri.Core;
using System.Collections.Generic;
using NewMuri;

namespace DalbeVia
{
    public class DalbeViaTaskControllerViewElements : CoreTaskControllerViewElements
    {
        public Transform container;

        public List<DalbeViaStimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;

    }
}

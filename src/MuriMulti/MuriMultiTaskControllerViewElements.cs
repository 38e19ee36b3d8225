/*
 * Scene references for the MuriMulti controller. Builders take the first stimulus set, and the
 * tasks provider passes the asset set to the data source.
 */
using System.Collections.Generic;
using NewMuri;
using NewMuri.Core;
using UnityEngine;
using NewMuriMulti;

namespace MuriMulti {
    public class MuriMultiTaskControllerViewElements : CoreTaskControllerViewElements
    {
     
        public Transform container;
        public List<MuriMultiStimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;


    }

}

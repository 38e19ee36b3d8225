using System.Collections.Generic;
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;



namespace NewDmccAxCpt { 
    /// <summary>
    /// The dmcc ax cpt task controller view elements class.
    /// </summary>
    public class DmccAxCptTaskControllerViewElements : CoreTaskControllerViewElements
    {
        public Transform container;

        /// <summary>
        /// The stimulus sets.
        /// </summary>
        public List<DmccAxCptStimulusSet> stimulusSets;


        /// <summary>
        /// The source of the trial JSON text read by the data source.
        /// </summary>
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}

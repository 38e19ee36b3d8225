/*
 * Scene references for the task builders: a container, the stimulus sets (builders use the first
 * one) and the asset set that the dataset JSON is read from.
 */
using System.Collections.Generic;
using UnityEngine;

using NewMuri;
using NewMuri.Core;

namespace NewMuriMulti
{
  public class MuriMultiTaskControllerViewElements : CoreTaskControllerViewElements
  {
     public Transform container;
        public List<MuriMultiStimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}

/*
 * Scene references for the controller: a container transform, the available stimulus sets, and an
 * asset set of the type the data source reads trial JSON from.
 */
using System.Collections.Generic;
using NewMuri;
using NewMuri.Core;
using NewMuriHub;
using UnityEngine;
using UnityEngine.UI;
 
namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingTaskControllerViewElements : CoreTaskControllerViewElements
  {
    public Transform container;
    public List<DmccCuedTaskSwitchingStimulusSet> stimulusSets;
    public DatasetSourceAssetSet datasetSourceAssetSet;
  }
}

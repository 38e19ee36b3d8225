/*
 * Scene references the Stroop builders read: a container, the stimulus sets, of which builders
 * take the first, and the trial JSON asset set.
 */
using System.Collections.Generic;
using UnityEngine;
using NewMuri;
using TaskPattern;
using NewMuri.Core;
using NewDmccStroop;

namespace DmccStroop {
	public class DmccStroopTaskControllerViewElements : CoreTaskControllerViewElements {
		public Transform container;
		public List<DmccStroopStimulusSet> stimulusSets;
		public DatasetSourceAssetSet datasetSourceAssetSet;
	}
}

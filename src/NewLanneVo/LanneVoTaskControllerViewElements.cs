/*
 * Scene references for LanneVo, adding a container transform, the stimulus sets and the dataset
 * source assets.
 */
using Algorithm.ItemSelector;
using CoreTP;
using System.Collections.Generic;
using NewMuri.Core;
using NewMuri;
using UnityEngine;

namespace NewLanneVo
{
	public class LanneVoTaskControllerViewElements : CoreTaskControllerViewElements
	{
		public Transform container;
		/// <summary>
		/// Builders always take the first entry.
		/// </summary>
		public List<LanneVoStimulusSet> stimulusSets;
        //  DataSource assets
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}

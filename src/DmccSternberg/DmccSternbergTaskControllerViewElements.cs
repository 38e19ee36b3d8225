/*
 * Scene references: a container, the stimulus sets, and an asset set of the kind
 * DmccSternbergDataSourceConfig reads trial JSON from.
 */
using System.Collections.Generic;
using UnityEngine;
using NewMuri.Core;
using NewMuri;
using NewDmccSternberg;

namespace DmccSternberg
{
	public class DmccSternbergTaskControllerViewElements : CoreTaskControllerViewElements
	{
		public Transform				container;
		public List<DmccSternbergStimulusSet>	stimulusSets;
		public DatasetSourceAssetSet datasetSourceAssetSet;
	}
}

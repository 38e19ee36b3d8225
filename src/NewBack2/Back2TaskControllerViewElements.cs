using System.Collections.Generic;
using NewMuri;
using NewMuri.Core;
using BGC.Input;
using BGC.IO;
using BGC.JSON;
using Context.Games;
using LightJson;
using PlugNPlay.Input;
using PlugNPlay.Tracker;
using Tobii.XR;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace NewBack2
{
    /// <summary>
    /// Scene references set on the component. The stimulus sets and the dataset asset set feed the
    /// stimulus and data-source configs.
    /// </summary>
    public class Back2TaskControllerViewElements : CoreTaskControllerViewElements
    {
        public Transform container;
        public List<Back2StimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}

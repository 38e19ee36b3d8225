/*
 * Connects the task to the routed controller by supplying the tasks provider that builds the task
 * sequence and a RemedialTaskRunner to run it. The view elements class adds the scene references
 * that the provider and builders read.
 */
using System.Collections.Generic;
using NewMuri.Core;
using NewMuriHub;
using TaskPattern;
using UnityEngine;
using NewMuri;
using NewDmccAxCpt;

namespace DmccAxCpt
{
    public class DmccAxCptTaskController : MuriRoutedController
    {
        protected override ITasksProvider CreateTasksProvider()
        {
            return new DmccAxCptTasksProvider();
        }

        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }        
    }

    public class DmccAxCptTaskControllerViewElements : CoreTaskControllerViewElements
     {
        public Transform container;

        
        /// <summary>
        /// The assessment builder and every subclass use only the first entry, so the list needs at
        /// least one.
        /// </summary>
        public List<DmccAxCptStimulusSet> stimulusSets;
        
        public DatasetSourceAssetSet datasetSourceAssetSet;
     }
}

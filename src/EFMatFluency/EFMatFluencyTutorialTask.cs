/*
 * Tutorial task whose NextTrial logs and returns the current trial, so the same trial is run
 * again.
 */
using TaskPattern;
using CoreSequence;

using UnityEngine;


namespace EFMatFluency
{
    public class EFMatFluencyTutorialTask : EFMat.EFMatTutorialTask
    {
        override protected ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            Debug.Log("[EFMatFluencyTutorialTask] NextTrial\n");

            return currentTrial;
        }
    }
}

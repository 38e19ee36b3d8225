using System;
using BGC.Scripting;
using Stimuli;
using UnityEngine;

namespace SpaceRace
{
    /// <summary>
    /// Space Race tutorial; it is not in the build.
    /// </summary>
    public class SpaceRaceEngineTutorial : MonoBehaviour
    {
        public void StartSpaceRaceInstructions(SpaceRaceTutorialStageInfo tutorialStageInfo, GlobalRuntimeContext scriptContext) => throw new NotSupportedException("SpaceRaceEngineTutorial");
    }
}
